/*
 * Shows a fixed version label in the TextMeshPro on the same object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Profiling;
public class VersionDisplay : MonoBehaviour
{
    void Start()
    {
        TextMeshPro textField = GetComponent<TextMeshPro>();
        textField.text = "1.0.9";
    }
}
