/// <summary>
/// Health bands of the player, from PlayerController.GetPlayerState.
/// </summary>
public enum HPState
{
    Good,
    Normal,
    Bad
}
