/// <summary>
/// A popup that calls onDestroy when it closes, so the window that opened it can take control back.
/// </summary>
public interface IDestroyingDelegate
{
    Callback onDestroy { get; set; }
}
