/*
 * Serializable profile flags for ad removal and the review prompt.
 */
using System;
using UnityEngine;

[Serializable]
public class ProfileData {
    public bool noAds = false;
    public bool reviewPrompt = false;
}
