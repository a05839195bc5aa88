/// <summary>
/// The data of one fruit. Nothing fills it yet.
/// </summary>
public class FruitDataMudels
{
}
