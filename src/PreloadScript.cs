/*
 * On start, allocates a 500 MB byte array, drops it, then loads scene index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PreloadScript : MonoBehaviour
{

    void Start()
    {
        InitHeap(500);
        SceneManager.LoadScene(1);
    }
    void InitHeap(int sizeInMb)
    {
        byte[] array = new byte[sizeInMb * 1024 * 1024];
        array = null;
    }
}
