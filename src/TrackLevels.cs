using UnityEngine;
using UnityEngine.SceneManagement;

public class TrackLevels : MonoBehaviour
{
    /// <summary>
    /// The object is never destroyed, so every later scene also rewrites the stored build index
    /// each frame.
    /// </summary>
    void Start()
    {
        //any clas the uses this script, persits and due to persistance the current level can be kept track of
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        //keeps track of the current level that is loaded
       _XMLDataStorage.setLevel(SceneManager.GetActiveScene().buildIndex);
    }
}
