/*
 * Stand-in for the in-app billing handler: an empty component. Nothing is ever bought, so the
 * game stays unpaid and its ads stay on.
 */
public class PurchaseHandler : UnityEngine.MonoBehaviour { }
