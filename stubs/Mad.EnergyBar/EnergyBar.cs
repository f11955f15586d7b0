// Stand-in for the Mad energy bar asset: the bar component the UI references (nothing is drawn).
// The asset's EnergyBar class lives in the global namespace beside its Mad namespace.
using UnityEngine;

namespace Mad { public static class MadNamespace { } }

public class EnergyBar : MonoBehaviour
{
    public int valueCurrent;
    public int valueMin;
    public int valueMax = 100;
}
