/*
 * Folds an ordered sequence of hop records through chained SHA-256 and compares the final digest
 * with an expected head, stamping the result with the current UTC time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace LorreVik.Provenance.Attestation;

public static class ChainOfCustodyVerifier
{
    public static VerificationResult Verify(IEnumerable<byte[]> hops, byte[] expectedHead, TimeProvider? timeProvider = null)
    {
        var tp = timeProvider ?? TimeProvider.System;
        if (hops is null) throw new ArgumentNullException(nameof(hops));
        if (expectedHead is null) throw new ArgumentNullException(nameof(expectedHead));

        var list = hops.ToList();
        if (list.Count == 0) return new VerificationResult(false, "no hops", tp.GetUtcNow());

        using var sha = SHA256.Create();
        var current = Array.Empty<byte>();
        foreach (var hop in list)
        {
            // Each digest covers the previous digest plus this hop, so for hops a then b the head
            // is SHA256(SHA256(a) || b), and reordering the hops changes it.
            current = sha.ComputeHash(current.Concat(hop).ToArray());
        }

        var ok = CryptographicOperations.FixedTimeEquals(current, expectedHead);
        return new VerificationResult(ok, ok ? "verified" : "chain mismatch", tp.GetUtcNow());
    }
}
