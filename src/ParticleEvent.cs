/// <summary>
/// Particle event kinds, with None as the zero default.
/// </summary>
public enum ParticleEvent
{
    None = 0,
    Attack = 1,
    UI = 2,
}
