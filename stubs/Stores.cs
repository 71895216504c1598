// Stand-in for the billing service (the store's purchase plug-in) that the "_Univerzalni_IAP"
// object carries. Nothing can be bought here: a restore answers that nothing is owned.
using UnityEngine;

namespace Stores
{
    public class Billing : MonoBehaviour
    {
        void RestorePurchases()
        {
            Debug.Log("Store: RestorePurchases: nothing owned");
        }
    }
}
