// Stands in for I2 Localization's Localize component: names the term a Text shows.
using UnityEngine;

namespace I2.Loc
{
    public class Localize : MonoBehaviour
    {
        public string mTerm = string.Empty;
    }
}
