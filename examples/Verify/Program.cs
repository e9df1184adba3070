// Usage: dotnet run --project examples/Verify -- chain|merkle <expected-hex> [<item-hex> ...]
using LorreVik.Provenance.Attestation;

// Missing arguments throw IndexOutOfRangeException, and text that is not valid hex makes
// FromHexString throw FormatException.
var expected = Convert.FromHexString(args[1]);
// This is lazy, so each item is decoded only when the verifier enumerates it.
var items = args.Skip(2).Select(Convert.FromHexString);
var result = args[0] switch
{
    "chain" => ChainOfCustodyVerifier.Verify(items, expected),
    "merkle" => MerkleRootVerifier.VerifyRoot(items, expected),
    _ => throw new ArgumentException("The first argument must be chain or merkle."),
};
Console.WriteLine(result);
