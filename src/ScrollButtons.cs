using UnityEngine;
using UnityEngine.UI;

// Previous/next arrows of the store scroll; an arrow is not interactable at its end of the list.
public class ScrollButtons : MonoBehaviour
{
    [SerializeField]
    private Button previousButton;
    [SerializeField]
    private Button nextButton;

    private ScrollNavigation navigation;

    public void Init(ScrollNavigation navigation)
    {
        this.navigation = navigation;
        Refresh();
    }

    public void Refresh()
    {
        previousButton.interactable = !navigation.IsFirstCharacter();
        nextButton.interactable = !navigation.IsLastCharacter();
    }

    public void OnPreviousButtonClick()
    {
        navigation.Previous();
        Refresh();
    }

    public void OnNextButtonClick()
    {
        navigation.Next();
        Refresh();
    }
}
