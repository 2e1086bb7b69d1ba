/*
 * Keeps one visible character inside a holder and slides the holder sideways to change it,
 * creating neighbour characters on demand. Each neighbour sits 1.3 times the canvas reference
 * width away from the last. Next, Previous and ScrollTo move destinationCharacterType at once, but
 * Scroll only switches SelectedCharacterType and fires onCharacterChanged past the halfway point.
 * When a scroll finishes, every character except the selected one is destroyed. Init must run
 * first, because it sets the callback, the list and the store order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using System;
using System.Linq;
using System.Collections;

/// <summary>
/// Have two purposes. It is a selector for different characters (looks like scroll) and show for user avaiable characters
/// throug ScrollButtons or through lower scroll buttons.
/// </summary>
public class CharactersScroll : MonoBehaviour, CharactersScrollItf, ISelectedCharacter, RefreshableScroll, ScrollNavigation
{
    [SerializeField]
    private CanvasScaler canvasScaler;
    [SerializeField]
    private Transform holder;

    [SerializeField]
    private StoreCharacter characterPrefab;
    [SerializeField]
    private float scrollDuration;
    [SerializeField]
    private AnimationCurve changeCharacterCurve;

    [SerializeField]
    private ScrollButtons buttons;

    #region PROTECTED PARAMETERS
    private List<CharacterType> scrollOrder;
    private List<StoreCharacter> visualCharacters;

    private Vector3 scrollDestPosition;

    private CharacterType destinationCharacterType;
    private StoreCharacter destinationVisualCharacter;

    private Coroutine scrollCoroutine;

    private Action<StoreCharacter> onCharacterChanged;
    #endregion

    /// <summary>
    /// Re-announces the current character before reloading the store order and refreshing the
    /// buttons, so listeners can update things like lock state after an unlock.
    /// </summary>
    void RefreshableScroll.Refresh()
    {
        onCharacterChanged(SelectedCharacterVisual);
        scrollOrder = CharactersInfoDB.Instance.GetCharactersOrderInStore();
        buttons.Refresh();
    }

    #region ISelectedCharacter implementation
    public CharacterType SelectedCharacterType { get; private set; }
    public StoreCharacter SelectedCharacterVisual { get; private set; }
    #endregion

    /// <summary>
    /// Despite the names, LeftScrollDistance points right and is where a next character is placed.
    /// RightScrollDistance points left and is how far the holder moves for Next. With a reference
    /// width of 1000, both are 1300 units.
    /// </summary>
    private Vector3 LeftScrollDistance { get { return Vector3.right * canvasScaler.referenceResolution.x * 1.3f; } }
    private Vector3 RightScrollDistance { get { return Vector3.left * canvasScaler.referenceResolution.x * 1.3f; } }

    /// <summary>
    /// The callback is stored before ShowCharacter, because ShowCharacter invokes it immediately.
    /// </summary>
    public void Init(CharacterType currentSelectedCharacter, Action<StoreCharacter> onCharacterChanged)
    {
        this.onCharacterChanged = onCharacterChanged;
        visualCharacters = new List<StoreCharacter>();
        scrollOrder = CharactersInfoDB.Instance.GetCharactersOrderInStore();
        ShowCharacter(currentSelectedCharacter);
        buttons.Init(this);
    }

    /// <summary>
    /// GetCurrentCharacterIndex follows the destination rather than the visible character, so quick
    /// repeated taps keep advancing along scrollOrder. At the last character, the holder only
    /// bounces and the selection stays the same.
    /// </summary>
    public void Next()
    {
        if (!IsLastCharacter())
        {
            var nextCharacter = AddCharacterAsNext(scrollOrder[GetCurrentCharacterIndex() + 1]);
            destinationCharacterType = nextCharacter.Type;
            ScrollDistance(RightScrollDistance, nextCharacter);
        }
        else
        {
            StartCoroutine(ScrollThereAndBackCor(RightScrollDistance, LeftScrollDistance, destinationVisualCharacter));
        }
    }

    public void Previous()
    {
        if (!IsFirstCharacter())
        {
            var previousCharacter = AddCharacterAsPrevious(scrollOrder[GetCurrentCharacterIndex() - 1]);
            destinationCharacterType = previousCharacter.Type;
            ScrollDistance(LeftScrollDistance, previousCharacter);
        }
        else
        {
            StartCoroutine(ScrollThereAndBackCor(LeftScrollDistance, RightScrollDistance, destinationVisualCharacter));
        }
    }

    /// <summary>
    /// Each Next or Previous call moves destinationCharacterType by one step, so the loop ends
    /// after as many calls as the index difference. For example, going from index 1 to index 4
    /// makes three Next calls, and each one pushes the holder target one more offset away.
    /// </summary>
    public void ScrollTo(CharacterType type)
    {
        if (scrollOrder.Contains(type))
        {
            while (destinationCharacterType != type)
            {
                if (GetCurrentCharacterIndex() < scrollOrder.IndexOf(type))
                {
                    Next();
                }
                else
                {
                    Previous();
                }
            }
        }
        else
        {
            Debug.LogError(string.Format("Character {0} is not available in scroll!", type.ToString()));
        }
    }

    public bool IsLastCharacter()
    {
        return GetCurrentCharacterIndex() == scrollOrder.Count - 1;
    }

    public bool IsFirstCharacter()
    {
        return GetCurrentCharacterIndex() == 0;
    }

    #region PRIVATE METHODS
    /// <summary>
    /// The bounce scrolls outward, then 0.01 s later retargets back by the opposite distance.
    /// Because the retarget is measured from scrollDestPosition, the holder ends where it started.
    /// Passing null on the way back leaves destinationVisualCharacter as it was.
    /// </summary>
    private IEnumerator ScrollThereAndBackCor(Vector3 there, Vector3 back, StoreCharacter toCharacter)
    {
        destinationVisualCharacter = toCharacter;
        ScrollDistance(there, toCharacter);
        yield return new WaitForSeconds(0.01f);
        ScrollDistance(back, null);
    }

    /// <summary>
    /// If a scroll is already running, the new run gets a distance worked out from the previous
    /// target, not from the holder's current position. This keeps the holder moving toward previous
    /// target plus distance, so chained scrolls line up exactly with character spacing.
    /// </summary>
    private void ScrollDistance(Vector3 distance, StoreCharacter toCharacter)
    {
        if (toCharacter != null)
        {
            destinationVisualCharacter = toCharacter;
        }
        if (scrollCoroutine == null)
        {
            scrollCoroutine = StartCoroutine(Scroll(distance));
        }
        else
        {
            StopCoroutine(scrollCoroutine);
            scrollCoroutine = StartCoroutine(Scroll(scrollDestPosition + distance - holder.transform.localPosition));
        }
    }

    /// <summary>
    /// The phase goes from 0 to 1 over scrollDuration seconds and is shaped by
    /// changeCharacterCurve. The selection change happens once, on the first frame where phase
    /// passes 0.5. For example, with a duration of 0.4 s, it happens about 0.2 s in.
    /// </summary>
    private IEnumerator Scroll(Vector3 distance)
    {
        float phase = 0;
        bool wasEventTriggered = false;
        Vector3 scrollStartPostion = holder.transform.localPosition;
        scrollDestPosition = scrollStartPostion + distance;
        while (phase < 1f)
        {
            phase = Mathf.Clamp01(phase + Time.deltaTime / scrollDuration);
            holder.transform.localPosition = Vector3.Lerp(scrollStartPostion, scrollDestPosition, changeCharacterCurve.Evaluate(phase));
            if (phase > 0.5f && !wasEventTriggered)
            {
                wasEventTriggered = true;
                SelectedCharacterType = destinationVisualCharacter.Type;
                SelectedCharacterVisual = destinationVisualCharacter;
                onCharacterChanged(destinationVisualCharacter);
            }
            yield return 0;
        }
        // This trims the holder to the character that ended up selected, so later neighbours are
        // placed relative to it alone.
        Clear(SelectedCharacterType);
    }

    /// <summary>
    /// Returns -1 when the destination type is not in scrollOrder.
    /// </summary>
    private int GetCurrentCharacterIndex()
    {
        return scrollOrder.FindIndex(x => x == destinationCharacterType);
    }

    /// <summary>
    /// If the requested character is not in the store order, it falls back to Lion. On the first
    /// call the list is empty, so nothing is destroyed. On later calls, every existing visual is
    /// removed before the new one is added.
    /// </summary>
    private void ShowCharacter(CharacterType character)
    {
        SelectedCharacterType = character;
        if (!scrollOrder.Contains(SelectedCharacterType))
        {
            SelectedCharacterType = CharacterType.Lion;
        }
        if (visualCharacters.Count > 0) //this is for refreshing all properity, first activation not clear.
        {
            Clear();
        }
        var alreadyCreatedStoreCharacter = AddCharacterAsNext(SelectedCharacterType);
        SelectedCharacterVisual = alreadyCreatedStoreCharacter;
        destinationCharacterType = SelectedCharacterType;
        destinationVisualCharacter = alreadyCreatedStoreCharacter;
        onCharacterChanged(alreadyCreatedStoreCharacter);
    }

    /// <summary>
    /// Reuses an existing visual of this type without moving it. A new visual is appended and
    /// placed one spacing to the right of the previous last element. The very first visual stays at
    /// the local origin.
    /// </summary>
    private StoreCharacter AddCharacterAsNext(CharacterType character)
    {
        var alreadyCreatedStoreCharacter = visualCharacters.FirstOrDefault(x => x.Type == character);
        if (alreadyCreatedStoreCharacter == null)
        {
            alreadyCreatedStoreCharacter = CreateNewCharacter(character);
            visualCharacters.Add(alreadyCreatedStoreCharacter);
            if (visualCharacters.Count > 1)
            {
                alreadyCreatedStoreCharacter.transform.localPosition =
                    visualCharacters[visualCharacters.Count - 2].transform.localPosition + LeftScrollDistance;
            }
        }
        return alreadyCreatedStoreCharacter;
    }

    /// <summary>
    /// Works like AddCharacterAsNext, but inserts at the front and places the new visual one
    /// spacing to the left of the old first element.
    /// </summary>
    private StoreCharacter AddCharacterAsPrevious(CharacterType character)
    {
        var alreadyCreatedStoreCharacter = visualCharacters.FirstOrDefault(x => x.Type == character);
        if (alreadyCreatedStoreCharacter == null)
        {
            alreadyCreatedStoreCharacter = CreateNewCharacter(character);
            visualCharacters.Insert(0, alreadyCreatedStoreCharacter);
            if (visualCharacters.Count > 1)
            {
                alreadyCreatedStoreCharacter.transform.localPosition =
                    visualCharacters[1].transform.localPosition + RightScrollDistance;
            }

        }
        return alreadyCreatedStoreCharacter;
    }

    /// <summary>
    /// The copy is parented to the holder, so it moves with the scroll. Its position and scale are
    /// reset here, and the caller then moves it beside its neighbour.
    /// </summary>
    private StoreCharacter CreateNewCharacter(CharacterType character)
    {
        var storeCharacter = Instantiate(characterPrefab.gameObject, holder);
        StoreCharacter storeCharacterComponent = storeCharacter.GetComponent<StoreCharacter>();
        storeCharacterComponent.Init(character);
        storeCharacterComponent.transform.localPosition = Vector3.zero;
        storeCharacterComponent.transform.localPosition = storeCharacterComponent.transform.localPosition.ChangeZ(60);
        storeCharacterComponent.transform.localScale = Vector3.one;
        return storeCharacterComponent;
    }

    private void Clear()
    {
        foreach (var item in visualCharacters)
        {
            Destroy(item.gameObject);
        }
        visualCharacters.Clear();
    }

    /// <summary>
    /// Destroys every visual whose Type differs from the given one, then rebuilds the list with
    /// only the matching item.
    /// </summary>
    private void Clear(CharacterType exluding)
    {
        StoreCharacter needInCache = null;
        foreach (var item in visualCharacters)
        {
            if (item.Type != exluding)
            {
                Destroy(item.gameObject);
            }
            else
            {
                needInCache = item;
            }
        }
        visualCharacters.Clear();
        visualCharacters.Add(needInCache);
    }
    #endregion
}
