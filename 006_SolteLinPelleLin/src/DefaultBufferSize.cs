/*
 * Named buffer sizes; Blocks and Cd share 26, so they compare equal.
 */
namespace SolteLin.PelleLin;

using System;

public enum DefaultBufferSize
{
    [Obsolete("Please use DefaultBufferSize.Dvd or DefaultBufferSize.Cd instead.", false)]
    Blocks = 26,
    Dvd = 32,
    Cd = 26
}
