/*
 * Runs a one-time review prompt. Launches are counted in player preferences, and from the third
 * counted launch on, a question dialog leads either to the store page or to a feedback form posted
 * to a server. Any final choice (rating, sending or closing) marks the review as done, so the
 * prompt never returns. A static flag makes only the first Start in each app session do any of
 * this.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ReviewController : MonoBehaviour
{
    private const string SEND_URL = "http://backend.example/apps/reviews/collector.php";

    private const string PREFS_GAME_START_COUNT = "game_start_count";
    private const string PREFS_REVIEW_ALREADY_DONE = "review_already_done";

    public GameObject uiReview;
    public GameObject questionDialog;
    public GameObject negativeDialog;
    public GameObject positiveDialog;

    public Button questionOk;
    public Button questionNok;

    public Text   negativeText;
    public Button negativeOk;
    public Button negativeClose;

    public Button positiveOk;
    public Button positiveClose;

    /// <summary>
    /// Static, so it keeps its value across scene loads, and later instances in the same session
    /// just hide their UI.
    /// </summary>
    private static bool IsStartRegistered = false;

    private void Start()
    {
        if (IsStartRegistered)
        {
            Log.i("Start registered already. Skipping");

            uiReview.SetActive(false);

            return;
        }

        questionOk.onClick.AddListener(() => OnQuestionOkClicked());
        questionNok.onClick.AddListener(() => OnQuestionNokClicked());

        negativeOk.onClick.AddListener(() => OnSendClicked());
        negativeClose.onClick.AddListener(() => OnCloseClicked());

        positiveOk.onClick.AddListener(() => OnPositiveOkClicked());
        positiveClose.onClick.AddListener(() => OnCloseClicked());

        int     startCount        = PlayerPrefs.GetInt(PREFS_GAME_START_COUNT, 0);
        bool    reviewAlreadyDone = PlayerPrefs.GetInt(PREFS_REVIEW_ALREADY_DONE, 0) != 0;

        // Example: the first two launches store counts 1 and then 2. On the third launch the
        // stored 2 is greater than 1, so the prompt shows. The count is not incremented while the
        // prompt is due, so it stays at 2 until the review is done.
        if (startCount > 1 && (reviewAlreadyDone == false))
        {
            uiReview.SetActive(true);
            questionDialog.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt(PREFS_GAME_START_COUNT, (startCount + 1));
            uiReview.SetActive(false);

            Log.i("Registered game start: " + (startCount + 1));
        }

        IsStartRegistered = true;
    }

    public void OnQuestionOkClicked()
    {
        questionDialog.SetActive(false);
        positiveDialog.SetActive(true);
    }

    public void OnQuestionNokClicked()
    {
        questionDialog.SetActive(false);
        negativeDialog.SetActive(true);
    }

    public void OnPositiveOkClicked()
    {
        PlayerPrefs.SetInt(PREFS_REVIEW_ALREADY_DONE, 1);
        PlayerPrefs.Save();

        NativeHandler.ToURL("https://play.google.com/store/apps/details?id=com.example.drivingschool3d");

        uiReview.SetActive(false);
    }

    public void OnSendClicked()
    {
        string text = negativeText.text;

        // Only texts longer than 25 characters are sent. Shorter ones are dropped, but the user is
        // still thanked and the review is still marked done.
        if (text.Length > 25)
        {
            WWWForm form = new WWWForm();
            form.AddField("app", "com.example.drivingschool3d");
            form.AddField("review", text);

            StartCoroutine(SendReview(form));
        }
        else
        {
            Log.i("Review too short.");
        }

        uiReview.SetActive(false);
        UIMessage.Show(Localizator.Instance().GetString(LANG.Key.THANK_YOU));

        PlayerPrefs.SetInt(PREFS_REVIEW_ALREADY_DONE, 1);
        PlayerPrefs.Save();
    }

    public void OnCloseClicked()
    {
        uiReview.SetActive(false);

        PlayerPrefs.SetInt(PREFS_REVIEW_ALREADY_DONE, 1);
        PlayerPrefs.Save();
    }

    private IEnumerator SendReview(WWWForm form)
    {
        WWW w = new WWW(SEND_URL, form);

        // Waits for the post to finish; the outcome is only logged and is not shown to the user.
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            Log.w("error sending review: " + w.error);
        }
        else
        {
            Log.i("review sent.");
        }
    }
}
