/// <summary>
/// A body whose weight loads a rope elevator it stands on.
/// </summary>
public interface IWeight
{
    float weight { get; }
}
