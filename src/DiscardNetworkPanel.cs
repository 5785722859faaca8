/// <summary>
/// The notice that the network was lost; its Close button dismisses it.
/// </summary>
public class DiscardNetworkPanel : BasePanel
{
}
