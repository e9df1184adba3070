/*
 * Recomputes a Merkle root from a leaf sequence and compares it in constant time with an expected
 * root, returning the outcome stamped with the current UTC time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace LorreVik.Provenance.Attestation;

public static class MerkleRootVerifier
{
    public static VerificationResult VerifyRoot(IEnumerable<byte[]> leaves, byte[] expectedRoot, TimeProvider? timeProvider = null)
    {
        var tp = timeProvider ?? TimeProvider.System;
        if (leaves is null) throw new ArgumentNullException(nameof(leaves));
        if (expectedRoot is null) throw new ArgumentNullException(nameof(expectedRoot));
        var computed = MerkleTree.ComputeRoot(leaves.ToList());
        // FixedTimeEquals returns false when the lengths differ, so a root of the wrong size
        // counts as a mismatch.
        var ok = CryptographicOperations.FixedTimeEquals(computed, expectedRoot);
        return new VerificationResult(ok, ok ? "verified" : "merkle root mismatch", tp.GetUtcNow());
    }
}
