/*
 * Translates between character types and store products, and applies the effects of a completed
 * in-app purchase. A fixed static table pairs each purchasable character with its product, and the
 * two lookups search it in either direction. OnIAPBought receives an already-parsed product, logs
 * new purchases, and then grants VIP, sets the no-ads flag, or unlocks a character for any other
 * product.
 */
using System.Collections.Generic;
using UnityEngine;

public class IAPGameImplementation : MonoBehaviour
{

    /// <summary>
    /// One row of the table. The product name need not match the character name: Condor pairs with
    /// Griffon, for example.
    /// </summary>
    class MascotToProduct
    {
        public CharacterType mascot;
        public IAPs product;

        public MascotToProduct(CharacterType mascot, IAPs product)
        {
            this.mascot = mascot;
            this.product = product;
        }
    }
    /// <summary>
    /// Built once in the static constructor with 31 pairs. Each character and each product appears
    /// once, and nothing adds rows later.
    /// </summary>
    static readonly List<MascotToProduct> mascotToProduct;

    static IAPGameImplementation()
    {
        mascotToProduct = new List<MascotToProduct>();
        mascotToProduct.Add(new MascotToProduct(CharacterType.Bull, IAPs.WildCow));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Coyote, IAPs.Coyote));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Puppy, IAPs.Puppy));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Buck, IAPs.Deer));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Insect, IAPs.Insect));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Knight, IAPs.Knight));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Astronaut, IAPs.Astronaut));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Bear, IAPs.Bear));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Bison, IAPs.Bison));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Cat, IAPs.WildCat));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Condor, IAPs.Griffon));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Diablo, IAPs.Diablo));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Horse, IAPs.Horse));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Pitbull, IAPs.Pitbull));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Robot, IAPs.Robot));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Teddy, IAPs.Teddy));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Grizzly, IAPs.WildBear));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Hawk, IAPs.WildHawk));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Martin, IAPs.Player));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Ninja, IAPs.Ninja));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Badger, IAPs.Badger));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Youtuber, IAPs.Youtuber));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Panda, IAPs.Panda));
        mascotToProduct.Add(new MascotToProduct(CharacterType.TheBoss, IAPs.TheBoss));
        mascotToProduct.Add(new MascotToProduct(CharacterType.LeBaller, IAPs.Dunker));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Zombie, IAPs.Zombie));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Aries, IAPs.Aries));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Batman, IAPs.Batman));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Superman, IAPs.Superman));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Gorilla, IAPs.Gorilla));
        mascotToProduct.Add(new MascotToProduct(CharacterType.Pelican, IAPs.Pelican));
    }

    public static IAPs GetProductNameFromMascot(CharacterType mascot)
    {
        // Linear search with List.Find. A character with no row makes Find return null, and
        // reading .product then throws NullReferenceException.
        return mascotToProduct.Find(x => x.mascot == mascot).product;
    }

    public static CharacterType GetMascotFromProduct(IAPs product)
    {
        // Reverse lookup: IAPs.WildBear gives CharacterType.Grizzly, for example. An unlisted
        // product throws in the same way, and this includes any product reaching the default
        // branch below.
        return mascotToProduct.Find(x => x.product == product).mascot;
    }

    public void OnIAPBought(IAPs product, bool restoring)
    {
        // Restored transactions are not logged as purchases, so analytics count only new buys.
        if (!restoring)
        {
			SelbeDor.Transaction.InApp.Purchased.LogEvent(product.ToString());
        }

		switch (product)
        {
            case IAPs.VIPTicket:
                VIP.SetAccountAsVIP();
                break;
            case IAPs.NoAds:
                PlayerPrefsAdapter.NoAds = true;
                // Turns off full-screen ads at once, matching the rule GameplayManager.Init
                // applies at startup from the same flag.
                CrimsonPlugins.AdAdapter.GetInstance().SupportFullScreen = false;
                break;

            default:
                // Any product other than VIPTicket and NoAds is treated as a mascot unlock.
                PlayerData.Instance.Unlock(GetMascotFromProduct(product));
                // Example: a restored IAPs.Horse unlocks CharacterType.Horse and plays the unlock
                // sound, with no purchase event logged.
                SoundManager.Instance.PlayMascotUnlocked();
                break;
        }
    }
}
