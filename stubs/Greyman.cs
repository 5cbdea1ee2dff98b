/*
 * Stand-in for the off-screen indicator package (Greyman): an empty component.
 */
namespace Greyman
{
    public class OffScreenIndicator : UnityEngine.MonoBehaviour { }
}
