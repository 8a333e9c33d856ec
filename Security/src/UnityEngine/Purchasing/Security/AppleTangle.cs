/*
 * Stores a Base64-decoded byte table, an int array named order and an integer key, and exposes
 * them only through Data. Data passes all three to a static helper and returns the byte array that
 * helper produces. All fields are static, so every caller works from the same inputs. IsPopulated
 * gates the call, and when it is false Data returns null.
 */
using UnityEngine;
using UnityEngine.Purchasing.Security;
using System;

namespace UnityEngine.Purchasing.Security {
    public class AppleTangle
    {
        /// <summary>
        /// Decoded from Base64 once, when the class is initialized. These are the helper's input
        /// bytes, not the bytes that Data returns.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("WlYVEwQCHxAfFRcCE1YGGRofFQ9gRmJwdSNydWV7NwYGGhNWJBkZAsNM24J5eHbkfcdXYFgCo0p7rRRg4+gMetIx/S2iYEFFvbJ5O7hiH6dp561oMSadc5soD/JbnUDUITojmv1v/6iPPRqDcd1URnSebkiOJn+lAh4ZBB8CD0dgRmJwdSNydWV7Nwbd1QfkMSUjt9lZN8WOjZUGu5DVOllG97Vwfl1wd3NzcXR0RvfAbPfFHxAfFRcCHxkYVjcDAh4ZBB8CD0d7cH9c8D7wgXt3d3NzdnX0d3d2KhQaE1YFAhcYEhcEElYCEwQbBVYXBBcVAh8VE1YFAhcCExsTGAIFWEZYNtCBMTsJfihGaXB1I2tVcm5GYAIfEB8VFwITVhQPVhcYD1YGFwQCMwhpOh0m4Df/sgIUfWb1N/FF/PdycGV0IyVHZUZncHUjcnxlfDcGBnBGeXB1I2tld3eJcnNGdXd3iUZrthVFAYFMcVognax5V3iszAVvOcPeqghUQ7xTo695oB2i1FJVZ4HX2g9WFwUFAxsTBVYXFRUTBgIXGBUTafP1823vSzFBhN/tNvhaosfmZK4GGhNWNRMEAh8QHxUXAh8ZGFY3A0DvOlsOwZv67aqFAe2EAKQBRjm3cZoLT/X9JValTrLHyew5fB2JXYqvQAm38SOv0e/PRDSNrqMH6AjXJFYZEFYCHhNWAh4TGFYXBgYaHxUXP64A6UViE9cB4r9bdHV3dnfV9HcR+X7CVoG92lpWGQbASXdG+sE1uRgSVhUZGBIfAh8ZGAVWGRBWAwUTcHUja3hyYHJiXaYfMeIAf4iCHfsv0XN/CmE2IGdoAqXB/VVNMdWjGQxG9HcARnhwdSNreXd3iXJydXR3VhcYElYVEwQCHxAfFRcCHxkYVgYJN97uj6e8EOpSHWem1c2SbVy1aSQTGh8XGBUTVhkYVgIeHwVWFRMEfl1wd3NzcXR3YGgeAgIGBUxZWQHHRi6aLHJE+h7F+WuoEwWJESgTynnrS4VdP15svoi4w894ryhqoL1LUEZScHUjcn1lazcGBhoTVjUTBALBbcvlNFJkXLF5a8A76igVvj32YUNER0JGRUAsYXtFQ0ZERk9ER0JGXPA+8IF7d3dzc3ZGFEd9Rn9wdSP2Yl2mHzHiAH+Igh37WDbQgTE7CXN2dfR3eXZG9Hd8dPR3d3aS599/RvRyzUb0ddXWdXR3dHR3dEZ7cH/IggXtmKQSeb0POUKu1EiPDokdvvkF9xawbS1/WeTEjjI+hhZO6GODEkNVYz1jL2vF4oGA6ui5Jsy3LiZSlJ2nwQapeTOXUbyHGw6bkcNhYQEBWBcGBhoTWBUZG1kXBgYaExUXRmdwdSNyfGV8NwYGGhNWPxgVWEcaE1Y/GBVYR1BGUnB1I3J9ZWs3Bn4oRvR3Z3B1I2tWcvR3fkb0d3JGS1ARVvxFHIF79LmondVZjyUcLRL0d3Zwf1zwPvCBFRJzd0b3hEZccEVALEYUR31Gf3B1I3JwZXQjJUdlBhoTViQZGQJWNTdGaGF7RkBGQkRWNTdG9HdURntwf1zwPvCBe3d3d79vBIMreKMJKe2EU3XMI/k7K3uHJtz8o6ySiqZ/cUHGAwNX");
        private static int[] order = new int[] { 44,12,23,18,15,16,16,24,37,11,47,42,46,31,39,25,23,29,57,54,40,49,25,48,51,58,41,27,49,43,30,52,49,45,43,38,38,41,58,47,59,51,46,49,47,47,50,55,59,53,58,58,57,55,56,55,58,59,59,59,60 };
        private static int key = 118;
        public static readonly bool IsPopulated = true;

        /// <summary>
        /// Each call runs the helper again on the same static fields, and nothing in this class
        /// caches the result. Callers must still allow for null, since that is the return whenever
        /// IsPopulated is false.
        /// </summary>
        public static byte[] Data() {
            if (IsPopulated == false)
                return null;
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
