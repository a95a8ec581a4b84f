/*
 * User parsed from the login reply and stored in SQLite keyed by Usuario; FullPathFoto, the API
 * base plus Foto, is not stored.
 */
using CylaVo.Utils.Constants;
using SQLite;

namespace CylaVo.Models
{
    public class UsuarioLoginModel
    {
        [PrimaryKey]
        public string Usuario { get; set; }

        public string Senha { get; set; }

        public string Nome { get; set; }

        public string Tipo { get; set; }

        public string Foto { get; set; }

        public int Badge { get; set; }

        [Ignore]
        public string FullPathFoto => ApiConstants.ProtocoloApi + Foto;
    }
}
