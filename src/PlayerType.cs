/// <summary>
/// Set once by Context.Init: a first launch, with no saved play time, counts as a new player.
/// </summary>
public enum PlayerType
{
    new_player,
    old_player,
}
