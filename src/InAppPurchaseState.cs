/// <summary>
/// Four int-backed purchase states, where Purchased is 0 and the default.
/// </summary>
public enum InAppPurchaseState: int {
    Purchased,
    Failed,
    Deferred,
    Restored
}
