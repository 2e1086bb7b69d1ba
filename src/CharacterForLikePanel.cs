using UnityEngine;
using System.Collections;

/// <summary>
/// Panel which let to unlock character if user click like button. For facebook application at this moment.
/// </summary>
public class CharacterForLikePanel : MonoBehaviour
{
    [SerializeField]
    private BaseCanvasAnimation animation;

    private RefreshableScroll scroll;

    /// <summary>
    /// Only one open-page attempt runs. A new click restarts it.
    /// </summary>
    private Coroutine fbCoroutine;
    private bool leftApp;
    private bool wasClicked;

    public void Init(RefreshableScroll scroll)
    {
        this.scroll = scroll;
    }

    public void OnLikeButtonClick()
    {
        wasClicked = true;
        LikeFacebook();
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
        animation.Restart(true);
        animation.StartAnimation();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// A previous attempt is stopped so two fallbacks never open at once.
    /// </summary>
    private void LikeFacebook()
    {
        if (fbCoroutine != null)
        {
            StopCoroutine(fbCoroutine);
        }

        fbCoroutine = StartCoroutine(OpenFacebookPage());
    }

    private void Reward()
    {
        PlayerData.Instance.Unlock(CharactersInfoDB.Instance.GetCharacterForLike());
        Singleton<SoundManager>.Instance.PlayMascotUnlocked();
        scroll.Refresh();
    }

    /// <summary>
    /// Tries the Facebook app first. If the app did not pause within one second, it falls back to
    /// the web page.
    /// </summary>
    private IEnumerator OpenFacebookPage()
    {
        leftApp = false;
        Application.OpenURL("fb://page/1908747349371671");
        yield return new WaitForSeconds(1f);
        if (leftApp)
        {
            leftApp = false;
        }
        else
        {
            Application.OpenURL("https://www.facebook.com/mascotdunks");

        }
        fbCoroutine = null;
    }

    /// <summary>
    /// The reward fires once, on the first return to the app after the like was clicked.
    /// </summary>
    void OnApplicationPause(bool isReturning)
    {
        leftApp = true;
        if (!isReturning && wasClicked)
        {
            wasClicked = false;
            Reward();
        }
    }
}
