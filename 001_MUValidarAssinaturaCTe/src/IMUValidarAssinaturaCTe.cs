/*
 * Declares a late-bound IDispatch COM contract whose single method checks the digital signature of
 * a CTe XML file.
 */
using System.Runtime.InteropServices;
using System;

namespace MUValidarAssinaturaCTe
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("1DCAD225-D28D-4D90-8CB2-DAEEB47DA932")]
    public interface IMUValidarAssinaturaCTe
    {
        [DispId(1)]
        bool ValidarAssinaturaDigCTe(string fileCTe);
    }
}
