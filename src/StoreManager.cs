/*
 * Publishes the most recently awakened component as a static instance; CanMakePayments always
 * returns false, and both PurchaseProduct and Restore have empty bodies.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
   [HideInInspector]
   public static StoreManager instance;

   void Awake()
   {
      instance = this;
   }

   public bool CanMakePayments
   {
      get
      {
         return false;
      }
   }

   public void PurchaseProduct( string ID )
   {
   }

   public void Restore()
   {
   }
}
