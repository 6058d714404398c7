using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits on the loading panel and loads the game scene once the panel is shown.
/// </summary>
public class LoadingScript : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene("City_Scene");
    }
}
