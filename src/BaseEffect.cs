/// <summary>
/// An effect shown on an object; RollBack takes it away again.
/// </summary>
public class BaseEffect : DispatcherObject
{
    public void RollBack()
    {
        Destroy(this.gameObject);
    }
}
