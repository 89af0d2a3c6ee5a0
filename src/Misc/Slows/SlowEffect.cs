/// <summary>
/// One incoming slow or freeze, weighed by percent and duration against the slows already applied.
/// </summary>
[System.Serializable]
public class SlowEffect
{
    public enum SlowType { Slow, Freeze }

    public SlowType type;
    public float percent;   // 0..1 of the movement taken away
    public float duration;  // seconds
}
