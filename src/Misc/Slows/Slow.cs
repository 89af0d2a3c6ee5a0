/// <summary>
/// One applied slow: its effect plus the seconds elapsed, with GetDurationLeft giving the
/// remainder.
/// </summary>
public class Slow
{
    public SlowEffect effect;
    public float elapsed;

    public Slow(SlowEffect effect)
    {
        this.effect = effect;
        this.elapsed = 0;
    }

    public float GetDurationLeft()
    {
        return effect.duration - elapsed;
    }
}
