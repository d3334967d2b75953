/*
 * Copies a file in fixed-size chunks between two FileStreams. After each write it calls
 * OnProgressChanged with the share of the source read so far and a cancel flag the handler may
 * set. The destination is created or truncated before the first read. Both streams are closed by
 * the using blocks, even on cancel.
 */
using System;
using System.IO;

namespace PriceChecker
{
    public delegate void ProgressChangeDelegate(double Persentage, ref bool Cancel);

    public delegate void Completedelegate();

    /// <summary>
    /// Copies a file in chunks of the given size, reporting the percentage done after each chunk;
    /// the receiver may cancel, which leaves the copy unfinished and OnComplete not raised.
    /// </summary>
    public class CustomFileCopier
    {
        public event ProgressChangeDelegate OnProgressChanged;
        public event Completedelegate OnComplete;

        private readonly string zrodlo;
        private readonly string cel;
        private readonly int rozmiarBloku;

        public CustomFileCopier(string source, string dest, int chunkBytes)
        {
            zrodlo = source;
            cel = dest;
            // Zero or negative sizes become 1, so the buffer is never empty and the read loop
            // always advances.
            rozmiarBloku = Math.Max(chunkBytes, 1);
        }

        public void Copy()
        {
            byte[] bufor = new byte[rozmiarBloku];
            bool anuluj = false;
            using (FileStream wejscie = new FileStream(zrodlo, FileMode.Open, FileAccess.Read))
            using (FileStream wyjscie = new FileStream(cel, FileMode.Create, FileAccess.Write))
            {
                long dlugosc = wejscie.Length;
                int przeczytano;
                while ((przeczytano = wejscie.Read(bufor, 0, bufor.Length)) > 0)
                {
                    wyjscie.Write(bufor, 0, przeczytano);
                    if (OnProgressChanged != null)
                        OnProgressChanged(wejscie.Position * 100.0 / dlugosc, ref anuluj);
                    if (anuluj)
                        return;
                }
            }
            // Raised only after both streams have been closed.
            if (OnComplete != null)
                OnComplete();
        }
    }
}
