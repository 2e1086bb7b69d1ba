using UnityEngine;
using UnityEngine.SceneManagement;

// Loads and unloads scenes additively; keeps one background load that waits until it is activated.
public class SceneLoader : MonoBehaviour
{
    AsyncOperation asyncOperation;

    public void LoadSceneAdditive(string sceneName)
    {
        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
    }

    public void LoadSceneAdditiveAsync(string sceneName)
    {
        asyncOperation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
        asyncOperation.allowSceneActivation = false;
    }

    public bool IsAsyncOperationPending()
    {
        return asyncOperation != null;
    }

    /// <summary>Lets the pending load finish; afterwards nothing is pending.</summary>
    public void ActivateLastAsyncOperation()
    {
        if (asyncOperation != null)
        {
            asyncOperation.allowSceneActivation = true;
            asyncOperation = null;
        }
    }

    public void UnloadScene(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
}
