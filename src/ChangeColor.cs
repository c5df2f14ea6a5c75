/*
 * Recolours its GameObject, preferring a Renderer's material and otherwise a Light: slider
 * callbacks set one RGB channel of the current colour, and a pointer click, delivered through the
 * EventSystem, assigns a random opaque colour.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
    void OnEnable()
    {
    }

    public void SetRed(float value)
    {
        OnValueChanged(value, 0);
    }

    public void SetGreen(float value)
    {
        OnValueChanged(value, 1);
    }

    public void SetBlue(float value)
    {
        OnValueChanged(value, 2);
    }

    /// <summary>
    /// Reads the current colour, replaces only the given channel and writes it back, so channels 0,
    /// 1 and 2 are red, green and blue; with neither component present it edits white and writes
    /// nothing. Example: value 0.5 on channel 1 of red (1,0,0,1) gives (1,0.5,0,1).
    /// </summary>
    public void OnValueChanged(float value, int channel)
    {
        var color = Color.white;
        if (GetComponent<Renderer>() != null)
        {
            color = GetComponent<Renderer>().material.color;
        }
        else if (GetComponent<Light>() != null)
        {
            color = GetComponent<Light>().color;
        }

        color[channel] = value;

        if (GetComponent<Renderer>() != null)
        {
            GetComponent<Renderer>().material.color = color;
        }
        else if (GetComponent<Light>() != null)
        {
            GetComponent<Light>().color = color;
        }
    }

    public void OnPointerClick(PointerEventData data)
    {
        if (GetComponent<Renderer>() != null)
        {
            GetComponent<Renderer>().material.color = new Color(
                UnityEngine.Random.value,
                UnityEngine.Random.value,
                UnityEngine.Random.value,
                1f
            );
        }
        else if (GetComponent<Light>() != null)
        {
            GetComponent<Light>().color = new Color(
                UnityEngine.Random.value,
                UnityEngine.Random.value,
                UnityEngine.Random.value,
                1f
            );
        }
    }
}
