using UnityEngine;

/// <summary>
/// invidual look for like panel. It is corelated with other games i want to promote.
/// </summary>
public class LordsOfGravityLikePanel : MonoBehaviour
{
    [SerializeField]
    private BaseCanvasAnimation animation;

    private ISelectedCharacter selectedCharacterItf;

    public void Init()
    {
        ShowAndAnimate();
    }

    public void Show()
    {
        if (!isActiveAndEnabled)
        {
            ShowAndAnimate();
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    private void ShowAndAnimate()
    {
        this.gameObject.SetActive(true);
        animation.Restart(true);
        animation.StartAnimation();
    }

    /// <summary>
    /// Opens only the app page, with no web fallback and no reward.
    /// </summary>
    public void OnLikeButtonClick()
    {
        Application.OpenURL("fb://page/270587233052605");
    }
}
