using UnityEngine;
 using UnityEngine.SceneManagement;
 using UnityEngine.UI;

public class regresarYAjustes : MonoBehaviour
{
    public Button ajustes;
    

    // Start is called before the first frame update
    void Start()
    {
        // Opens the settings screen through its loading scene so it starts only once fully
        // streamed.
        ajustes.onClick.AddListener(() =>
        {
            Application.LoadLevel("loadingAjustes2");

        });
    }

    // Update is called once per frame
    void Update()
    {
    }
}
