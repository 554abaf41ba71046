/*
 * Wires the reset button to reload scene index 0 and the settings button to open the
 * loadingAjustes scene.
 */
using UnityEngine;
 using UnityEngine.SceneManagement;
 using UnityEngine.UI;

public class dirarDados : MonoBehaviour
{
    public Button resert;
    public Button ajustes;

    // Start is called before the first frame update
    void Start()
    {
        resert.onClick.AddListener(() =>
        {
            // The rotation is applied just before the reload, which replaces the whole scene.
            resert.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
            Application.LoadLevel(0);
        });
        ajustes.onClick.AddListener(() =>
        {
            Application.LoadLevel("loadingAjustes");
        });
    }
}
