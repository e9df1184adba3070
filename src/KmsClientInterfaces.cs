/*
 * Declares the contracts that the attestation code uses for key material, remote signing and audit
 * logging, so callers can supply their own implementations.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LorreVik.Provenance.Attestation;

/// <summary>Key material provider.</summary>
public interface IKeyProvider
{
    string KeyId { get; }
    byte[] KeyMaterial { get; }
    /// <summary>
    /// This is nullable, so an implementation may report no expiry at all.
    /// </summary>
    DateTimeOffset? NotAfter { get; }
}

/// <summary>KMS client abstraction.</summary>
public interface IKmsClient
{
    Task<byte[]> SignAsync(byte[] payload, string contentType, string keyId, CancellationToken cancellationToken);
}

/// <summary>Audit sink for signing and key events.</summary>
public interface IAuditSink
{
    void LogSigned(string keyId, string contentType, IReadOnlyDictionary<string, string> claims, DateTimeOffset signedAt);
    void LogMissingClaim(string keyId, string claimName);
    /// <summary>
    /// Both ids are nullable, so a rotation event can be logged with no previous key or no next
    /// key.
    /// </summary>
    void LogKeyRotation(string? previousKeyId, string? nextKeyId, DateTimeOffset rotatedAt);
}

/// <summary>Abstraction for Cosign client.</summary>
public interface ICosignClient
{
    Task<byte[]> SignAsync(byte[] payload, string contentType, string keyRef, CancellationToken cancellationToken);
}
