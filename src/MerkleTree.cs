using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace LorreVik.Provenance.Attestation;

internal static class MerkleTree
{
    /// <summary>
    /// The leaves are already hashes, taken in the order given. Each level replaces adjacent pairs
    /// by SHA-256(left || right); an odd last node is paired with itself. A single leaf is its own root.
    /// </summary>
    public static byte[] ComputeRoot(List<byte[]> leaves)
    {
        if (leaves.Count == 0) throw new ArgumentException("A Merkle tree needs at least one leaf.", nameof(leaves));

        using var sha = SHA256.Create();
        var level = leaves;
        while (level.Count > 1)
        {
            var next = new List<byte[]>((level.Count + 1) / 2);
            for (var i = 0; i < level.Count; i += 2)
            {
                var right = i + 1 < level.Count ? level[i + 1] : level[i];
                next.Add(sha.ComputeHash(level[i].Concat(right).ToArray()));
            }
            level = next;
        }
        return level[0];
    }
}
