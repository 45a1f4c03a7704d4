/// <summary>
/// Holds one value of any type, set once when constructed and read-only afterwards.
/// </summary>
internal class SingleValueParameter<T>
{
    public SingleValueParameter(T value)
    {
        Value = value;
    }

    public T Value { get; }
}
