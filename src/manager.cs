/*
 * Dice-scene controller that loads the saved dice word lists, removes the second die when the
 * selected list has six words, keeps the screen awake, and reloads the first scene on a phone
 * shake if shaking is enabled. Awake loads the file data before Start reads it, and Start primes
 * the low-pass filter before Update begins filtering accelerometer samples.
 */
using UnityEngine;
 using UnityEngine.SceneManagement;

public class manager : MonoBehaviour
{
    private const string DADO_TAG = "dado";
    private const string NAME_DADO_SECUNDARIOS = "dado2";
    private bool shake = false;

    /// <summary>
    /// With one sample per 1/60 s and a one-second kernel, the filter factor is (1/60)/1 ≈ 0.0167,
    /// so each frame moves the smoothed value about 1.7% toward the new reading.
    /// </summary>
    private float accelerometerUpdateInterval = 1.0f / 60.0f;
    private float lowPassKernelWidthInSeconds = 1.0f;
    private float lowPassFilterFactor;
    private float shakeDetectionThreshold = 2.0f;
    private Vector3 lowPassValue = Vector3.zero;
    private Vector3 acceleration;
    private Vector3 deltaAcceleration;
    private FileData fileData;
    private int countWords;
    private DicesWords dicesWords;


    private void Awake()
    {
        fileData = new FileData();
        dicesWords = fileData.load();
    }

    // Start is called before the first frame update
    void Start()
    {
        // countWords stays 0 when no saved dice list exists, so no die is removed.
        if (dicesWords != null && dicesWords.wordList.Count != 0)
        {
            countWords = dicesWords.wordList[dicesWords.selectedIndex].words.Length;
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        detectarSacudidas();
        // An empty or Off value leaves shake detection disabled, because no default is written
        // here.
        if (PlayerPrefs.GetString(enumData.shake).Equals(enumData.on))
        {
            shake = true;
        }
        GameObject[] dados = GameObject.FindGameObjectsWithTag(DADO_TAG);
        destroyDadosDeMas(dados);
    }

    void detectarSacudidas()
    {
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
        // Squaring turns the threshold of 2 into 4 so it can be compared with sqrMagnitude without
        // a square root; running this method twice would square it again to 16.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        // Starting the smoothed value at the current reading keeps the first frame from measuring
        // against a zero baseline.
        lowPassValue = Input.acceleration;
    }

    private void destroyDadosDeMas(GameObject[] dados)
    {
        // With six words, the object named dado2 is removed; any other count keeps both dice.
        if (countWords == 6)
        {
            Destroy(GameObject.Find(NAME_DADO_SECUNDARIOS));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (shake) {
            acceleration = Input.acceleration;
            lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
            // Subtracting the smoothed value isolates sudden changes; a delta of (1.5, 1.5, 0) has
            // sqrMagnitude 4.5, which passes the threshold of 4.
            deltaAcceleration = acceleration - lowPassValue;

            if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
            {
                Handheld.Vibrate();
                Application.LoadLevel(0);
            }
        }
    }
}
