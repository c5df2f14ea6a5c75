/*
 * Shows a 0–1 slider value as a rounded percentage in this object's Text, e.g. 0.456 becomes 46%.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour
{
    public void UpdateLabel(float value)
    {
        Text text = GetComponent<Text>();
        if (text != null)
        {
            text.text = Mathf.RoundToInt(value * 100) + "%";
        }
    }
}
