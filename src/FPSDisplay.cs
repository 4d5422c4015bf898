/*
 * Shows frames per second in the TextMeshPro on the same object, computed from an exponentially
 * smoothed frame time.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Profiling;
public class FPSDisplay : MonoBehaviour
{
    TextMeshPro textField;
    float deltaTime = 0.0f;

    void Start()
    {
        textField = GetComponent<TextMeshPro>();
        
    }

    void Update()
    {
        // Moves the average 10% toward each new frame time. For example, an average of 0.02 s and
        // a 0.03 s frame give 0.021 s, about 47.6 fps.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        if (textField != null)
        {
            float fps = 1.0f / deltaTime;
            textField.SetText("" + fps.ToString("F") + " fps");
        }
    }
}
