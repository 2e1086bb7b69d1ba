/*
 * Holds player states split into a true array and a false array, and at construction checks that
 * together they cover every PlayerState name, logging an error for each duplicate or gap. Contains
 * then asks only about the true array; the false array serves just that check.
 */
using System.Collections.Generic;
using System.Linq; //for Contains
using UnityEngine;
 
public class PlayerCollectiveState
{
    private PlayerState[] trueStates = default;
    private PlayerState[] falseStates = default;
 
    public PlayerCollectiveState(PlayerState[] trueStates, PlayerState[] falseStates)
    {
        this.trueStates = trueStates;
        this.falseStates = falseStates;
        CheckIfIsCorrect(trueStates, falseStates);
    }
 
    private void CheckIfIsCorrect(PlayerState[] trueStates, PlayerState[] falseStates)
    {
        Dictionary<PlayerState, bool> dic = FillDictionary(trueStates, falseStates);
        // Duplicates are skipped when filling, so the count falls short only when a state is
        // missing: with five enum names but four distinct states given, this branch runs.
        if(dic.Count != System.Enum.GetNames(typeof(PlayerState)).Length)
        {
            // Debug.Break pauses the editor before the error is logged.
            Debug.Break();
            Debug.LogError("PlayerCollectiveState. Missing state!");
        }
    }
 
    private Dictionary<PlayerState, bool> FillDictionary(PlayerState[] trueStates, PlayerState[] falseStates)
    {
        Dictionary<PlayerState, bool> dic = new Dictionary<PlayerState, bool>();
        foreach(PlayerState state in trueStates)
        {
            if(!dic.ContainsKey(state))
            {
                dic.Add(state, true);
            }
            else
            {
                Debug.LogError("PlayerCollectiveState. Duplicate state!");
            }
        }
        foreach(PlayerState state in falseStates)
        {
            // A state listed in both arrays keeps its true entry from the first loop and logs a
            // duplicate here.
            if(!dic.ContainsKey(state))
            {
                dic.Add(state, false);
            }
            else
            {
                Debug.LogError("PlayerCollectiveState. Duplicate state!");
            }
        }
        return dic;
    }
 
    public bool Contains(PlayerState state)
    {
        return trueStates.Contains(state);
    }
}
