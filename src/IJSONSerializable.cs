/// <summary>
/// Implementers turn themselves into a JSON-ready object and fill themselves back in from one.
/// </summary>
public interface IJSONSerializable
{
    object Serialize();
    void Deserialize(object input);
}
