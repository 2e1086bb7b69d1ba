using UnityEngine;

// Loads the game's databases from Resources and makes each one its type's Instance.
public class DBsInitializer : MonoBehaviour
{
    public void Init()
    {
        CharactersInfoDB.Instance = Resources.Load<CharactersInfoDB>("DBs/CharactersInfoDB");
        CharacterSkinsInfoDB.Instance = Resources.Load<CharacterSkinsInfoDB>("DBs/CharacterSkinsInfoDB");
        CharacterColorsDB.Instance = Resources.Load<CharacterColorsDB>("DBs/CharacterColorsDB");
        TricksDB.Instance = Resources.Load<TricksDB>("DBs/TricksDB");
    }
}
