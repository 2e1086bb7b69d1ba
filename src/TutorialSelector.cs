using UnityEngine;

// Gives the tutorial, which runs only until the first dunk is stored.
public class TutorialSelector : MonoBehaviour
{
    /// <summary>Where the player waits for the first tap.</summary>
    [SerializeField]
    private float holdPositionX = 6;

    private TutorialV1 tutorial;

    public void Init(PlayerInput playerInput)
    {
        tutorial = new TutorialV1(playerInput, holdPositionX);
    }

    public Tutorial GetTutorial()
    {
        return tutorial;
    }

    public void Run()
    {
        if (PlayerPrefsAdapter.DunksCountForCharactersUnlocking == 0)
        {
            tutorial.Begin();
        }
    }
}
