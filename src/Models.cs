/*
 * Immutable records hold signing input and output, verification outcomes, and a promotion
 * attestation that pairs a payload with its signature.
 */
namespace LorreVik.Provenance.Attestation;

public sealed record SignRequest(
    byte[] Payload,
    string ContentType,
    IReadOnlyDictionary<string, string>? Claims = null,
    IReadOnlyCollection<string>? RequiredClaims = null);

/// <summary>
/// Claims cannot be null here, whereas the claims on SignRequest are optional.
/// </summary>
public sealed record SignResult(
    byte[] Signature,
    string KeyId,
    DateTimeOffset SignedAt,
    IReadOnlyDictionary<string, string> Claims);

public sealed record VerificationResult(
    bool IsValid,
    string Reason,
    DateTimeOffset VerifiedAt);

public sealed record PromotionAttestation(
    PromotionPredicate Predicate,
    byte[] Payload,
    SignResult Signature);
