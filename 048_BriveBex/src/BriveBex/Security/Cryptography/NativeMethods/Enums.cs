/*
 * Three uint-backed enums give numeric codes for provider types and for provider parameters that
 * are read or set. Their unsigned base type is why each carries CLSCompliant(false). The values
 * have gaps, so convert to and from uint explicitly rather than assume a dense range.
 */
using System;

namespace BriveBex.Security.Cryptography.NativeMethods
{
    [CLSCompliant(false)]
    public enum ProvType : uint
    {
        /// <summary>
        /// NONE is zero, which is also the value of an uninitialised ProvType.
        /// </summary>
        NONE = 0,

        RSA_FULL = 1,
        RSA_SIG = 2,
        DSS = 3,
        FORTEZZA = 4,
        MS_EXCHANGE = 5,
        SSL = 6,
        RSA_SCHANNEL = 12,
        DSS_DH = 13,
        EC_ECDSA_SIG = 14,
        EC_ECNRA_SIG = 15,
        EC_ECDSA_FULL = 16,
        EC_ECNRA_FULL = 17,
        DH_SCHANNEL = 18,
        SPYRUS_LYNKS = 20,
        RNG = 21,
        INTEL_SEC = 22,
        REPLACE_OWF = 23,
        RSA_AES = 24
    }

    [CLSCompliant(false)]
    public enum ProvParamEnum : uint
    {
        ALGS = 1,
        CONTAINERS = 2,
        ALGS_EX = 22,
        MANDROOTS = 25,
        ELECTROOTS = 26,
        EX_SIGNING_PROT = 40
    }

    [CLSCompliant(false)]
    public enum ProvParamSet : uint
    {
        CLIENT_HWND = 1,
        CONTEXT_INFO = 11,
        KEYEXCHANGE_KEYSIZE = 12,
        SIGNATURE_KEYSIZE = 13,
        KEYEXCHANGE_ALG = 14,
        SIGNATURE_ALG = 15,
        DELETEKEY = 24
    }
}
