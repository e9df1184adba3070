/*
 * Immutable records describing a build (its definition and timing metadata) and a promotion that
 * ties an image digest to SBOM and VEX digests; trailing optional members default to null, so
 * callers may omit them.
 */
using System;
using System.Collections.Generic;

namespace LorreVik.Provenance.Attestation;

public sealed record BuildDefinition(
    string BuildType,
    IReadOnlyDictionary<string, string>? ExternalParameters = null,
    IReadOnlyDictionary<string, string>? ResolvedDependencies = null);

public sealed record BuildMetadata(
    string BuildInvocationId,
    DateTimeOffset? BuildStartedOn,
    DateTimeOffset? BuildFinishedOn,
    bool? Reproducible = null,
    IReadOnlyDictionary<string, bool>? Completeness = null,
    IReadOnlyDictionary<string, string>? Environment = null);

/// <summary>
/// Record equality compares the dictionary members by reference, not by their contents.
/// </summary>
public sealed record BuildStatement(
    BuildDefinition BuildDefinition,
    BuildMetadata BuildMetadata);

/// <summary>
/// RekorEntry and Metadata stay null unless supplied.
/// </summary>
public sealed record PromotionPredicate(
    string ImageDigest,
    string SbomDigest,
    string VexDigest,
    string PromotionId,
    string? RekorEntry = null,
    IReadOnlyDictionary<string, string>? Metadata = null);
