/*
 * Backs the saved-user list. It loads every stored user from SQLite when the view model is built.
 * Choosing a user logs in again with the saved name and password through the inherited CmdLogar,
 * and deleting a user removes it from both the database and the list.
 */
using System.Collections.ObjectModel;
using CylaVo.Helpers;
using CylaVo.Models;
using CylaVo.View;
using Xamarin.Forms;

namespace CylaVo.ViewModel
{
    public class SelecionarUsuarioViewModel : LoginViewModel
    {
        /// <summary>
        /// Read once at construction, so users saved afterwards appear only in a new instance.
        /// </summary>
        public ObservableCollection<UsuarioLoginModel> ListaUsuariosCadastrados { get; } = new ObservableCollection<UsuarioLoginModel>(DatabaseHelper.GetConnection().Table<UsuarioLoginModel>());

        public Command NovoLoginCommand { get; } = new Command(() => Application.Current.MainPage = new Login());

        public Command<UsuarioLoginModel> FazerLoginCommand { get; }

        public Command<UsuarioLoginModel> ApagarUsuarioCommand { get; }

        public SelecionarUsuarioViewModel()
        {
            FazerLoginCommand = new Command<UsuarioLoginModel>(usuario =>
            {
                Usuario = usuario.Usuario;
                Senha = usuario.Senha;
                CmdLogar.Execute(null);
            });
            ApagarUsuarioCommand = new Command<UsuarioLoginModel>(usuario =>
            {
                // Deletes by primary key; the same object is then removed from the bound list.
                DatabaseHelper.GetConnection().Delete(usuario);
                ListaUsuariosCadastrados.Remove(usuario);
            });
        }
    }
}
