/// <summary>
/// A deck of six hero slots; a new crew's slots hold IDHeroes' zero value until assigned.
/// </summary>
public class HeroCrew
{
    public IDHeroes[] crew = new IDHeroes[6];
}
