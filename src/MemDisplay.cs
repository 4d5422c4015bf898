/*
 * Shows Unity profiler memory figures in whole megabytes in the TextMeshPro on the same object,
 * rebuilt every frame from one format string with five numbered placeholders.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Profiling;
using System.Text;
public class MemDisplay : MonoBehaviour
{
    TextMeshPro textField;
    StringBuilder originalStringBuilder;
    string originalString = string.Empty;
    /// <summary>
    /// Reused every frame along with the builder, so the values are written into the same array
    /// each time.
    /// </summary>
    object[] formatArgs; 

    void Start()
    {
        this.textField = GetComponent<TextMeshPro>();
        this.originalStringBuilder = new StringBuilder(300);
        this.originalString = "Total Reserved Mem: {0}MB\n";
        originalString += "- Allocated: {1}MB\n";
        originalString += "- Unused: {2}MB\n";
        originalString += "Mono Heap Size: {3}MB\n";
        originalString += "Mono Used Mem: {4}MB";
        formatArgs = new object[5];
    }

    void Update()
    {

        if (textField != null)
        {
            // Integer division truncates. For example, 1,572,864 bytes shows as 1 MB.
            this.formatArgs[0] = Profiler.GetTotalReservedMemoryLong() / (1024 * 1024);
            this.formatArgs[1] = Profiler.GetTotalAllocatedMemoryLong() / (1024 * 1024);
            this.formatArgs[2] = Profiler.GetTotalUnusedReservedMemoryLong() / (1024 * 1024);
            this.formatArgs[3] = Profiler.GetMonoHeapSizeLong() / (1024 * 1024);
            this.formatArgs[4] = Profiler.GetMonoUsedSizeLong() / (1024 * 1024);
            // Clearing the existing builder avoids creating a new StringBuilder each frame.
            this.originalStringBuilder.Remove(0, this.originalStringBuilder.Length);

            this.originalStringBuilder.AppendFormat(originalString, formatArgs);
            textField.text = this.originalStringBuilder.ToString();
        }

        
    }
}
