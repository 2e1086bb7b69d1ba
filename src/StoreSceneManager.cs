/*
 * Start announces the scene through OnEnter, and Init then takes the director, hands the scroll to
 * the panels that need it, subscribes to purchases and starts the scroll on the saved mascot with
 * OnCharacterChanged as its callback. Each mascot the scroll shows goes through
 * OnCharacterChanged, which stores it as shownCharacter, refreshes the name and the prize-machine
 * draw, and picks the one panel that fits. The buy button buys the product of shownCharacter, and
 * a purchase refreshes the scroll. director is set only in Init, so the back button and the draw
 * need Init to have run.
 */
using System;
using UnityEngine;

// The store scene: a scroll of mascots; below it the one panel that fits the shown mascot
// (customization, like, Lords of Gravity, dunks or the buy button) and the prize machine's draw.
public class StoreSceneManager : MonoBehaviour
{
    public static event Action<StoreSceneManager> OnEnter;

    [SerializeField]
    private CharactersScroll scroll;
    [SerializeField]
    private CharacterForDunksInfo dunksInfo;
    [SerializeField]
    private CharacterForLikePanel likePanel;
    [SerializeField]
    private CustomizationMenu customizationMenu;
    [SerializeField]
    private LordsOfGravityLikePanel lordsOfGravityPanel;
    [SerializeField]
    private MascotNameAdjuster mascotName;
    [SerializeField]
    private NextDrawButton nextDrawButton;
    [SerializeField]
    private NextDrawProgressbar nextDrawProgressbar;
    [SerializeField]
    private GameObject buyButton;
    [SerializeField]
    private GameObject loading;

    private IStoreSceneDirector director;
    private CharacterType shownCharacter;

    void Start()
    {
        if (OnEnter != null)
        {
            OnEnter(this);
        }
    }

    void OnDestroy()
    {
        // The event is static, so without this a destroyed manager would stay subscribed and still
        // be refreshed after its scene is gone. Removing a handler that was never added does
        // nothing, so this holds even if Init never ran.
        IAPManager.OnPurchased -= OnPurchased;
    }

    public void Init(IStoreSceneDirector director)
    {
        this.director = director;
        dunksInfo.Init(scroll);
        likePanel.Init(scroll);
        customizationMenu.Init(scroll);
        lordsOfGravityPanel.Init();
        mascotName.Init();
        // This is paired with the removal in OnDestroy. A second Init would subscribe twice, and
        // each purchase would then refresh the scroll twice.
        IAPManager.OnPurchased += OnPurchased;
        // This comes last so the director and every panel are ready before the scroll can report a
        // mascot through OnCharacterChanged.
        scroll.Init(PlayerPrefsAdapter.SelectedCharacter, OnCharacterChanged);
    }

    public void OnBackButtonClick()
    {
        director.BackToMainScene();
    }

    public void OnBuyButtonClick()
    {
        IAPManager.GetInstance().SetLoadingObject(loading);
        // The product is the last mascot OnCharacterChanged saw, not necessarily the selected one.
        IAPManager.GetInstance().BuyProduct(IAPGameImplementation.GetProductNameFromMascot(shownCharacter));
    }

    private void OnPurchased()
    {
        ((RefreshableScroll)scroll).Refresh();
    }

    /// <summary>Any unlock may change the draw's price or leave nothing to win (then the draw is hidden).</summary>
    private void RefreshDraw()
    {
        if (PrizeMachine.GetPrizes().Count == 0)
        {
            nextDrawButton.Hide();
            nextDrawProgressbar.Hide();
            return;
        }
        // The price is read once and given to both the button and the progress bar, so they show
        // the same figure.
        int drawPrice = new NextDrawInfo().GetCurrentMascotPrice();
        nextDrawButton.Init(drawPrice, director.OpenPrizeMachine);
        nextDrawProgressbar.Init(drawPrice);
    }

    private void OnCharacterChanged(StoreCharacter storeCharacter)
    {
        CharacterType character = storeCharacter.Type;
        CharactersInfoDB db = CharactersInfoDB.Instance;
        shownCharacter = character;
        mascotName.Refresh(character, true);
        RefreshDraw();

        bool unlocked = PlayerData.Instance.IsCharacterUnlocked(character);
        // The like and Lords of Gravity checks are separate, so both could be true if the DB names
        // the same mascot. forDunks excludes both. For example, a locked mascot priced 30 dunks
        // that is neither special one gets the dunks panel.
        bool forLike = !unlocked && character == db.GetCharacterForLike();
        bool lordsOfGravity = !unlocked && character == db.GetLordsOfGravityCharacter();
        bool forDunks = !unlocked && !forLike && !lordsOfGravity && db.GetCharacterPriceInDunksFor(character) > 0;

        if (unlocked)
        {
            // Only unlocked mascots are saved as selected, so browsing locked ones keeps the last
            // unlocked one as the choice.
            PlayerPrefsAdapter.SelectedCharacter = character;
            customizationMenu.Show();
            customizationMenu.RefreshVisualModel(storeCharacter);
        }
        else
        {
            customizationMenu.Hide();
        }
        if (forLike)
        {
            likePanel.Show();
        }
        else
        {
            likePanel.Hide();
        }
        if (lordsOfGravity)
        {
            lordsOfGravityPanel.Show();
        }
        else
        {
            lordsOfGravityPanel.Hide();
        }
        dunksInfo.gameObject.SetActive(forDunks);
        if (forDunks)
        {
            dunksInfo.Refresh(character);
        }
        // The buy button is the fallback: it shows for a locked mascot that no other panel claims,
        // such as one priced 0 in dunks.
        buyButton.SetActive(!unlocked && !forLike && !lordsOfGravity && !forDunks);
    }
}
