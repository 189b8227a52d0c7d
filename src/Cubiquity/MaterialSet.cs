/*
 * Serializable, sequential-layout wrapper around a single ByteArray of weights.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Cubiquity
{
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    [Serializable]
    public struct MaterialSet
    {
        public ByteArray weights;
    }
}
