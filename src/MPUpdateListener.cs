/*
 * Receives each opponent's car state by participant id, plus when that opponent finishes with a
 * score or leaves.
 */
using UnityEngine;

public interface MPUpdateListener
{
    void UpdateReceived(string participantId, Vector3 position, Vector3 rotation, Vector3 velocity);

    void PlayerFinished(string participantId, bool failed, int score);

    void PlayerLeftRoom(string participantId);
}
