/// <summary>
/// Five editions with explicit values, running from Standard as 0 to Founder as 4.
/// </summary>
public enum Editions
{
    Standard        = 0,
    Traveler        = 1,
    Sponsored       = 2,
    Unlocked        = 3,
    Founder         = 4
}
