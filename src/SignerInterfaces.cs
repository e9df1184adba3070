/*
 * Defines the asynchronous signing and verification contracts, where verification takes the
 * original request alongside the signature produced for it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace LorreVik.Provenance.Attestation;

public interface ISigner
{
    Task<SignResult> SignAsync(SignRequest request, CancellationToken cancellationToken = default);
}

public interface IVerifier
{
    Task<VerificationResult> VerifyAsync(SignRequest request, SignResult signature, CancellationToken cancellationToken = default);
}
