// Stand-in for the engine's UnityEngine.UI namespace, which the game names but does not use.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }
}
