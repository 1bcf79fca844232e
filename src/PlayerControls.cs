/// <summary>
/// The input actions Move, Drop and Poop. PlayerInput sends each to CS_Player as a message named On
/// plus the action's name, so nothing here is called.
/// </summary>
public class PlayerControls
{
}
