/*
 * Checks both verifiers against expected values built by hand with SHA-256, so each test fixes the
 * exact hashing scheme. A fixed clock makes the result's timestamp predictable, so whole results
 * can be compared; calls without a clock check only validity and reason.
 */
using System.Security.Cryptography;
using LorreVik.Provenance.Attestation;

namespace LorreVik.Provenance.Attestation.Tests;

public class VerifierTests
{
    /// <summary>
    /// Always returns the instant it was built with, so a result stamped from this clock carries a
    /// known time.
    /// </summary>
    private sealed class FixedTime(DateTimeOffset now) : TimeProvider
    {
        public override DateTimeOffset GetUtcNow() => now;
    }

    private static readonly DateTimeOffset Now = new(2026, 12, 13, 12, 0, 0, TimeSpan.Zero);
    private static readonly byte[][] Items = [[1], [2, 2], [3], [4], [5]];

    private static byte[] Hash(byte[] a, byte[] b) => SHA256.HashData([.. a, .. b]);

    [Fact]
    public void ChainOfHopsVerifiesAgainstItsHead()
    {
        // In the expected head, the first item is hashed alone, and each later item is appended to
        // the running hash and rehashed.
        var head = Hash(Hash(SHA256.HashData(Items[0]), Items[1]), Items[2]);

        var result = ChainOfCustodyVerifier.Verify(Items[..3], head, new FixedTime(Now));

        Assert.Equal(new VerificationResult(true, "verified", Now), result);
    }

    [Fact]
    public void ChainFailsReorderedOrEmpty()
    {
        var head = Hash(SHA256.HashData(Items[0]), Items[1]);

        // Swapping the two hops changes the head, because each hash covers the one before it.
        Assert.Equal("chain mismatch", ChainOfCustodyVerifier.Verify([Items[1], Items[0]], head).Reason);
        var empty = ChainOfCustodyVerifier.Verify([], head);
        Assert.Equal((false, "no hops"), (empty.IsValid, empty.Reason));
    }

    [Fact]
    public void MerkleLeavesVerifyAgainstTheirRoot()
    {
        // The items serve as leaves as they are, without being hashed first.
        var root = Hash(Hash(Items[0], Items[1]), Hash(Items[2], Items[3]));

        var result = MerkleRootVerifier.VerifyRoot(Items[..4], root, new FixedTime(Now));

        Assert.Equal(new VerificationResult(true, "verified", Now), result);
    }

    [Fact]
    public void MerkleHandlesOddAndSingleLeavesAndMismatch()
    {
        // With five leaves, the fifth has no partner, so it is paired with itself and then again
        // at the next level: 5, 3, 2, 1 nodes.
        var right = Hash(Hash(Items[4], Items[4]), Hash(Items[4], Items[4]));
        var root = Hash(Hash(Hash(Items[0], Items[1]), Hash(Items[2], Items[3])), right);

        Assert.True(MerkleRootVerifier.VerifyRoot(Items, root).IsValid);
        Assert.True(MerkleRootVerifier.VerifyRoot([Items[2]], Items[2]).IsValid);
        var swapped = MerkleRootVerifier.VerifyRoot([Items[1], Items[0], .. Items[2..]], root);
        Assert.Equal((false, "merkle root mismatch"), (swapped.IsValid, swapped.Reason));
    }

    [Fact]
    public void NullArgumentsAndNoLeavesThrow()
    {
        Assert.Throws<ArgumentNullException>(() => ChainOfCustodyVerifier.Verify(null!, []));
        Assert.Throws<ArgumentNullException>(() => ChainOfCustodyVerifier.Verify(Items, null!));
        Assert.Throws<ArgumentNullException>(() => MerkleRootVerifier.VerifyRoot(null!, []));
        Assert.Throws<ArgumentNullException>(() => MerkleRootVerifier.VerifyRoot(Items, null!));
        // No leaves throws here, whereas an empty chain returns an invalid "no hops" result.
        Assert.Throws<ArgumentException>(() => MerkleRootVerifier.VerifyRoot([], []));
    }
}
