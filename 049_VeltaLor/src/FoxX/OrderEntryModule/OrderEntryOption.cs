/*
 * Holds a name and a value, both strings, as plain read/write properties over backing fields with
 * no validation; both start out null.
 */
namespace VeltaLor.FoxX.OrderEntryModule
{
   public class OrderEntryOption
    {
       
       #region Properties
       private string _name;
       public string Name
       {
           get
           {
               return _name;
           }
           set
           {
               _name = value;

           }
       }

       private string _value;
       public string Value
       {
           get
           {
               return _value;

           }
           set
           {
               _value = value;
           }
       }

       #endregion Properties
    }
}
