using UnityEngine;
using UnityEngine.SceneManagement;

public class onClickNoDices : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Meant for wiring from the inspector; opens settings through the loading scene.
    /// </summary>
    public void changeScreen()
    {
        Application.LoadLevel("loadingAjustes");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
