/// <summary>
/// The kinds of carried item; in BaseItem.Execute a medics item heals and a keys item goes after
/// one use.
/// </summary>
public enum ItemType
{
    medics,
    keys
}
