/// <summary>
/// Mutable value type holding a pair of long x and y.
/// </summary>
public struct POINT
{
    public long x;
    public long y;

    public POINT(long X, long Y)
    {
        x = X;
        y = Y;
    }
}
