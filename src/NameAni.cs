/// <summary>
/// Animation states a character can play, from idle through three attacks.
/// </summary>
public enum NameAni
{
    idle = 0,
    move = 1,
    appear = 2,
    run = 3,
    die = 4,
    win = 5,
    attack1 = 6,
    attack2 = 7,
    attack3 = 8
}
