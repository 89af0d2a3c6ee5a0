using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CinematicContent
{
    public List<string> text;
}

public class CinematicDirectory : MonoBehaviour
{
    [SerializeField]
    List<CinematicContent> cinematic = new List<CinematicContent>();

    /// <summary>
    /// Get a day's cinematic.
    /// </summary>
    /// <param name="day"> - day of cinematic.</param>
    /// <returns> - CinematicContent containing the text</returns>
    public CinematicContent GetCinematic(int day)
    {
        // Days are one-based, so day 1 is index 0. An out-of-range day returns null, which
        // StartAnimation treats as no cinematic.
        if (day > 0 && day <= cinematic.Count)
            return cinematic[day - 1];
        return null;
    }
}
