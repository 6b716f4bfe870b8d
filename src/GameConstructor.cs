/*
 * A component that holds one string field, urlMoreGames, and has no behaviour of its own.
 */
using UnityEngine;

namespace CyneVik.GameConstructor
{
    public class GameConstructor : MonoBehaviour
    {
        public string urlMoreGames;
    }
}
