/*
 * Follows the same pattern as AppleTangle with its own byte table, order array and key: Data
 * returns null when IsPopulated is false, and otherwise returns what the static helper builds from
 * those three fields.
 */
using UnityEngine;
using UnityEngine.Purchasing.Security;
using System;

namespace UnityEngine.Purchasing.Security {
    public class GooglePlayTangle
    {
        private static byte[] data = System.Convert.FromBase64String("GYa8XiCgPCHkSJJ/vbzG3MrY2kh7YOGRzNnaoLvlSeJJ73TffJRLHe8XTXBvU7iE3gr00mwLlZkbP6KdB51leSAMY4Dxmp5zvkFwDwrHGvqKGHPbdm8+glLELtkJh/7FNmba+t29e4etvckoHn82rOADqT1ZQ4ZIfc9Mb31AS0RnywXLukBMTExITU5tGvE1DIMRH9e6aZZXDTH+Z/5jhF5nj7TQWHTzCyc0iRFVocGZyFqPsZvQcpUhYqwyBtxCQH4xZ8Pp03Soh3J09yrTaJKMfegP8i/e3iOzUs9MQk19z0xHT89MTE3URV0vbLSx5iVOVMAWwbB/Qq+TlAk5VdaZ0QDBewVqNe66O4Rm6qwC/vFBkkOmw+WakhVtEoeVCk9OTE1M");
        private static int[] order = new int[] { 3,11,8,9,6,7,9,7,13,10,10,11,13,13,14 };
        private static int key = 77;
        public static readonly bool IsPopulated = true;

        /// <summary>
        /// Nothing here caches the result, so the helper runs again on every call.
        /// </summary>
        public static byte[] Data() {
            if (IsPopulated == false)
                return null;
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
