using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Spins through the mascots it can give, then picks one of them at random and reports it.
public class PrizeMachine : MonoBehaviour
{
    private const float NAME_CHANGE_TIME = 0.1f;

    [SerializeField]
    private float spinDuration = 2f;
    [SerializeField]
    private CustomFontText prizeName;

    private Action<CharacterType> onPrizeMachineEnded;

    /// <summary>Locked mascots that are sold or won (not those for dunks, the like or Lords of Gravity).</summary>
    public static List<CharacterType> GetPrizes()
    {
        CharactersInfoDB db = CharactersInfoDB.Instance;
        return db.GetCharactersOrderInStore().FindAll(x => !PlayerData.Instance.IsCharacterUnlocked(x)
            && db.GetCharacterPriceInDunksFor(x) == 0 && x != db.GetCharacterForLike() && x != db.GetLordsOfGravityCharacter());
    }

    public void Init(Action<CharacterType> onPrizeMachineEnded)
    {
        this.onPrizeMachineEnded = onPrizeMachineEnded;
    }

    public void StartPrizeMachine()
    {
        StartCoroutine(Spin(GetPrizes()));
    }

    private IEnumerator Spin(List<CharacterType> prizes)
    {
        for (float time = 0; time < spinDuration; time += NAME_CHANGE_TIME)
        {
            ShowName(prizes.RandomElement());
            yield return new WaitForSeconds(NAME_CHANGE_TIME);
        }
        CharacterType prize = prizes.RandomElement();
        ShowName(prize);
        onPrizeMachineEnded(prize);
    }

    private void ShowName(CharacterType character)
    {
        prizeName.prop.textValue = CharacterSkinsInfoDB.Instance.GetSkinInfo(character).InGameName;
        prizeName.Refresh();
    }
}
