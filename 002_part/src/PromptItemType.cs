/// <summary>
/// Entries of the inventory prompt menu; only Check acts.
/// </summary>
public enum PromptItemType
{
    Check,
    Cancel
}
