/*
 * Runs the player's side of one online race. SetupMultiplayerGame must be called first: it
 * registers with MPController, spawns the opponent car, picks the parking spot shared with the
 * opponent and starts periodic state sends. Each frame Update checks whether the car has parked.
 * Finishing, failing and the opponent's messages set _finished and _gameOver, stop the car and
 * show the message panel. The scores are compared once both players have finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class MPGameController : MonoBehaviour, MPUpdateListener
{
    // prefab of the opponent's car, holding MPOpponentController
    public GameObject opponentCar;

    [Header("Messages")]
    public GameObject panelMessage;
    public Text lblMessage;

    private const float UPDATE_INTERVAL = .16f; // own car state sent this often
    private const float STANDING_SPEED = .5f; // km/h

    private Transform _player;
    private RCC_CarControllerV3 _rcc;
    private GameController _game;
    private ScoreController _score;
    private MPOpponentController _opponent;
    private FinishCollider _target;

    /// <summary>
    /// Position and time of the last state sent, used to derive the velocity of the next one.
    /// </summary>
    private Vector3 _lastPosition;
    private float _lastTime;

    /// <summary>
    /// _finished means this player parked. _gameOver means the result is decided, after which
    /// finishing or failing no longer counts.
    /// </summary>
    private bool _finished;
    private bool _gameOver;
    private int _myScore;
    private bool _opponentFinished;
    private int _opponentScore;

    public void SetupMultiplayerGame(Transform player)
    {
        _player = player;
        _rcc = player.GetComponent<RCC_CarControllerV3>();
        _game = GetComponent<GameController>();
        _score = GetComponent<ScoreController>();

        // From here on, the room's messages arrive at this object.
        MPController.Instance.updateListener = this;

        // The opponent car starts at the player's own position and rotation until its first state
        // arrives.
        _opponent = Instantiate(opponentCar, player.position, player.rotation).GetComponent<MPOpponentController>();
        FindObjectOfType<OpponentIndicator>().opponent = _opponent.transform;
        FindObjectOfType<PlayerIndicator>().player = player;

        // the parking spot: MPFinish points the TargetIndicator at it
        TargetIndicator targetIndicator = FindObjectOfType<TargetIndicator>();
        targetIndicator.player = player;
        // InitParkingIndex must run before targetIndicator.target is read, since MPFinish sets
        // that target. Both players pass the same room-derived index.
        FindObjectOfType<MPFinish>().InitParkingIndex(MPController.Instance.GetParkingIndex());
        _target = targetIndicator.target.GetComponentInChildren<FinishCollider>();

        _lastPosition = player.position;
        _lastTime = Time.time;
        // The first send comes after 0.16 s and then every 0.16 s, about six per second.
        InvokeRepeating("SendCarState", UPDATE_INTERVAL, UPDATE_INTERVAL);
    }

    private void Update()
    {
        // Until SetupMultiplayerGame runs _rcc is null, so nothing is checked.
        if (_rcc == null || _finished || _gameOver) return;

        // Finishing needs the target spot active and the car almost stopped, with an absolute
        // speed below 0.5.
        if (_target.isActive && Mathf.Abs(_rcc.speed) < STANDING_SPEED)
        {
            Finish();
        }
    }

    private void SendCarState()
    {
        float time = Time.time;
        // Speed is distance over time since the last send: 2 units moved in 0.16 s gives 12.5 per
        // second. When no time has passed, the velocity is zero instead of a division by zero.
        Vector3 velocity = time > _lastTime ? (_player.position - _lastPosition) / (time - _lastTime) : Vector3.zero;
        _lastPosition = _player.position;
        _lastTime = time;
        MPController.Instance.SendCarState(_player.position, _player.eulerAngles, velocity);
    }

    private void Finish()
    {
        _finished = true;
        // The score is taken before StopCar disables the ScoreController.
        _myScore = _score.xp;
        // One last state goes out before StopCar cancels the repeating send, so the opponent sees
        // the car where it parked.
        SendCarState();
        StopCar();
        MPController.Instance.SendFinished(_myScore);

        // The result can only be shown once the opponent has finished too; otherwise
        // PlayerFinished shows it later.
        if (_opponentFinished)
        {
            ShowResult();
        }
        else
        {
            ShowMessage(Localizator.Instance().GetString(LANG.Key.WAITING_FOR_PLAYER_TO_FINISH));
        }
    }

    private void ShowResult()
    {
        _gameOver = true;
        // A tie counts as a win: 300 against 300 shows WINNER.
        LANG.Key result = _myScore >= _opponentScore ? LANG.Key.WINNER : LANG.Key.LOSER;
        ShowMessage(Localizator.Instance().GetString(result) + "\n"
            + Localizator.Instance().GetString(LANG.Key.MY_SCORE) + ": " + _myScore + "\n"
            + Localizator.Instance().GetString(LANG.Key.OPPONENT_SCORE) + ": " + _opponentScore);
    }

    private void StopCar()
    {
        CancelInvoke("SendCarState");
        _rcc.brakeInput = 1f;
        _rcc.canControl = false;
        _score.enabled = false;
    }

    private void ShowMessage(string message)
    {
        lblMessage.text = message;
        panelMessage.SetActive(true);
    }

    // a pedestrian hit (MPVehicleController)
    public void GameFailed()
    {
        // Ignored once this player has parked or the result is decided.
        if (_finished || _gameOver) return;

        _gameOver = true;
        CancelInvoke("SendCarState");
        MPController.Instance.SendFailed();
        // The waiting message is hidden so that only LevelFailed's screen shows.
        panelMessage.SetActive(false);
        _game.LevelFailed(Localizator.Instance().GetString(LANG.Key.KILLED_SOMEONE), -100);
    }

    #region MPUpdateListener

    public void UpdateReceived(string participantId, Vector3 position, Vector3 rotation, Vector3 velocity)
    {
        _opponent.SetCarInformation(position, rotation, velocity);
    }

    public void PlayerFinished(string participantId, bool failed, int score)
    {
        // Only the opponent's first FINISH or FAILED counts, and nothing counts once the game is
        // over.
        if (_gameOver || _opponentFinished) return;

        _opponentFinished = true;
        _opponentScore = score;

        if (failed)
        {
            // the opponent hit a pedestrian: this player wins
            _gameOver = true;
            // StopCar runs only if the car is still driving, since Finish already stopped it.
            if (!_finished) StopCar();
            ShowMessage(Localizator.Instance().GetString(LANG.Key.YOUR_FRIEND_KILLED_SOMEONE) + "\n"
                + Localizator.Instance().GetString(LANG.Key.WINNER));
        }
        else if (_finished)
        {
            ShowResult();
        }
        else
        {
            ShowMessage(Localizator.Instance().GetString(LANG.Key.PLAYER_FINISHED));
        }
    }

    public void PlayerLeftRoom(string participantId)
    {
        if (_gameOver) return;

        _gameOver = true;
        // The car is stopped only if it hasn't parked yet.
        if (!_finished) StopCar();
        ShowMessage(Localizator.Instance().GetString(LANG.Key.PLAYER_LEFT));
    }

    #endregion MPUpdateListener

    private void OnDestroy()
    {
        // Only the controller still registered clears the listener and leaves the room, so a newer
        // controller's registration stays in place.
        if (MPController.Instance.updateListener == (MPUpdateListener)this)
        {
            MPController.Instance.updateListener = null;
            MPController.Instance.LeaveGame();
        }
    }
}
