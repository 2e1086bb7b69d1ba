// Stand-in for the billing plugin's product model: Item is one product of the store lists a scene sets.
using System;

namespace CrimsonPlugins.Internal.IAP
{
    public class ProductModel
    {
        [Serializable]
        public class Item
        {
            public string name;
        }
    }
}
