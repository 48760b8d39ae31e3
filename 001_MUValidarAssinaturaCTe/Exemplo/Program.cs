using System;
using MUValidarAssinaturaCTe;

namespace ExemploValidarAssinaturaCTe
{
    // Exemplo: valida a assinatura de cada CTe passado na linha de comando, pela interface
    // IMUValidarAssinaturaCTe, como fazem os chamadores COM da biblioteca.
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Uso: ExemploValidarAssinaturaCTe.exe arquivo-cte.xml [...]");
                return 1;
            }

            IMUValidarAssinaturaCTe validador = new MUValidarAssinaturaCTe.MUValidarAssinaturaCTe();

            foreach (string arquivo in args)
            {
                bool valida = validador.ValidarAssinaturaDigCTe(arquivo);
                Console.WriteLine(arquivo + ": assinatura " + (valida ? "válida" : "inválida"));
            }

            return 0;
        }
    }
}
