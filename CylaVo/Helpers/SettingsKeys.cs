/*
 * Keeps each setting as a text file named after its key in the app data folder. A missing file
 * reads as an empty string, and each write replaces the file.
 */
using System.IO;

namespace CylaVo.Helpers
{
    public static class SettingsKeys
    {
        public static string UuidApp { get => Ler(nameof(UuidApp)); set => Gravar(nameof(UuidApp), value); }

        public static string TokenPush { get => Ler(nameof(TokenPush)); set => Gravar(nameof(TokenPush), value); }

        static string Ler(string chave) => File.Exists(Path.Combine(DatabaseHelper.Pasta, chave)) ? File.ReadAllText(Path.Combine(DatabaseHelper.Pasta, chave)) : "";

        static void Gravar(string chave, string valor) => File.WriteAllText(Path.Combine(DatabaseHelper.Pasta, chave), valor);
    }
}
