using System;

namespace Lorneno.Common
{
    /// <summary>
    /// The key and initialization vector RijndaelCryptoHelper encrypts and decrypts with.
    /// </summary>
    public class CryptoSettings
    {
        private byte[] _arrKey;
        private byte[] _arrIV;

        public CryptoSettings(byte[] arrKey, byte[] arrIV)
        {
            _arrKey = arrKey;
            _arrIV = arrIV;
        }

        public byte[] Key
        {
            get { return _arrKey; }
        }

        public byte[] IV
        {
            get { return _arrIV; }
        }
    }
}
