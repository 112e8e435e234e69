using System;
using System.IO;
using System.Text;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Persistence;
using VeltaLor.Infrastructure.Utilities.Connectors;


// ReSharper disable once CheckNamespace
namespace VeltaLor.FilePersistenceConnector
{
    /// <summary>
    /// Définit le connecteur de persistence de fichers.
    /// </summary>
    public class FilePersistenceConnectorImpl : IFilePersistenceConnector, IPersistenceConnector
	{
		#region Méthodes publiques

		/// <summary>
		/// Charge un buffer associé à une clé.
		/// </summary>
		/// <param name="key">La clé. </param>
		/// <returns>Le buffer correspondant à la clé ou null si une erreur est survenue.</returns>
		public byte [] Load(string key)
		{
			byte[] buffer = null;
			string path = AppDomain.CurrentDomain.BaseDirectory + key;

			// Le répertoire exécutable de l'application n'existe pas
			// Le fichier dont le nom correspond à la clé n'existe pas
			// Donc on retourne le buffer mis à la valeur nulle
			if (String.IsNullOrEmpty(key) || (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory)) || (!File.Exists(path)))
			{
				return buffer;
			}

			try
			{
				using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
				{
					buffer = new byte[fs.Length];
					fs.Read(buffer, 0, (int) fs.Length);
				}
			}
			catch
			{
				buffer = null;
			}

			return buffer;
		}

		/// <summary>
		/// Supprime le fichier.
		/// </summary>
		/// <param name="key">La clé.</param>
		/// <returns>Le résultat de l'opération.</returns>
		public bool Remove(string key)
		{
			// Le répertoire exécutable de l'application existe
			// Le fichier dont le nom correspond à la clé existe
			try
			{
				if ((Directory.Exists(AppDomain.CurrentDomain.BaseDirectory)) && (File.Exists(AppDomain.CurrentDomain.BaseDirectory + key)))
				{
					File.Delete(AppDomain.CurrentDomain.BaseDirectory + key);
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sauvegarde l'objet transmis en paramètre selon la clé.
		/// </summary>
		/// <remarks>"Un objet doit supporter les attributs [Serializable], [OptionalField] et les interfaces IDeserializationCallback et IObjectReference."</remarks>
		/// <param name="key">La clé.</param>
		/// <param name="value">L'objet sérialisable à sauvegarder.</param>
		/// <returns>Le résultat de l'opération.</returns>
		public bool SaveObject(string key, object value)
		{
			bool result = false;

			try
			{
				byte[] buffer = ConnectorsHandlings.ObjectToByteArray(value);

				// value a pu être sérialisé 
				if (buffer != null)
				{
					result = Save(key, buffer);
				}
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.HandleException(ex);
			}

			return result;
		}

		/// <summary>
		/// Charge un objet associé à une clé.
		/// </summary>
		/// <remarks>"Un objet doit supporter les attributs [Serializable], [OptionalField] et les interfaces IDeserializationCallback et IObjectReference."</remarks>
		/// <param name="key">La clé.</param>
		/// <returns>L'objet correspondant à la clé ou null si une erreur est survenue.</returns>
		public object LoadObject(string key)
		{
			try
			{
				byte[] buffer = Load(key);

				if (buffer != null)
				{
					return ConnectorsHandlings.ByteArrayToObject(buffer);
				}
			}
			catch (Exception ex)
			{
				InfrastructureFacade.Instance.HandleException(ex);
			}

			return null;
		}

		/// <summary>
		/// Indique si le connecteur sauvegarde en tant que chemin ou base.
		/// </summary>
		/// <remarks>
		/// L'unité de persistence File sauvegarde les fichiers "dossier\fichier". Il peut contenir une sauvegarde en tant que chemin 
		/// qui sera convertie en sauvegarde en tant que base.
		/// Exemple : le chemin "./dossier/sousdossier/fichier" retourne la clé "dossier/sousdossier/fichier".
		/// Il doit exister une relation 1-1 avec la clé en base.
		/// </remarks>
		public bool SavesAsPath
		{ 
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Sauvegarde un buffer associé à une clé.
		/// </summary>
		/// <param name="key">La clé.</param>
		/// <param name="file">Le buffer.</param>
		/// <returns>Le résultat de l'opération.</returns>
		public bool Save(string key, byte [] file)
		{
			bool result;

			if  (!String.IsNullOrEmpty(key) && Directory.Exists(AppDomain.CurrentDomain.BaseDirectory))
			{
				try
				{
					string path = AppDomain.CurrentDomain.BaseDirectory + key;
					using (FileStream fs = new FileStream (path, FileMode.Create, FileAccess.ReadWrite))
					{
						fs.Write(file, 0, file.Length);
					}
					result = true;
				}
				catch
				{
					result = false;
				}
			}
			else
			{
				return false;
			}


			return result;
		}

		/// <summary>
		/// Sauvegarde un buffer associé à une clé en tant que chemin.
		/// </summary>
		/// <remarks>"L'unité de persistence File sauvegarde les fichiers "dossier\fichier". Il peut contenir une sauvegarde en tant que chemin 
		/// qui sera convertie en sauvegarde en tant que base.
		/// Exemple : la clé "dossier/sousdossier/fichier" sauvegarde le fichier "./dossier/sousdossier/fichier".
		/// Il doit exister une relation 1-1 avec la clé en base."</remarks>
		/// <param name="Key">La clé.</param>
		/// <param name="file">Le buffer.</param>
		/// <param name="pathSeparator">Le caractère métier utilisé dans la clé.</param>
		/// <returns>Le résultat de l'opération.</returns>
		public bool SaveInPath(string Key, byte[] file, string pathSeparator)
		{
			if ((!String.IsNullOrEmpty(pathSeparator)) && (!String.IsNullOrEmpty(Key)))
			{
				string[] strKeys = Key.Split(pathSeparator.ToCharArray());

				if (strKeys != null)
				{
					int index = 0;
					StringBuilder sb = new StringBuilder();

					try
					{
						foreach (string strKey in strKeys)
						{
							if (index != strKeys.Length - 1)
							{
								if (index != 0)
								{
									sb.Append(@"\");
								}
								sb.Append(strKey);
								
								// Le dossier n'existe pas
								// On le crée
								if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + sb))
								{
								    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + sb);
								}
							}
							else
							{
								return Save(sb + @"\" + strKey, file);
							}

							index++;
						}
					}
					catch
					{
						return false;
					}

					return true;
				}
			}

			return false;
		}
		#endregion
	}
}
