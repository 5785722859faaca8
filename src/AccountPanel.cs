/// <summary>
/// The account panel: tab 0 registers an account, tab 1 logs in to one.
/// </summary>
public class AccountPanel : TabPanel
{
}
