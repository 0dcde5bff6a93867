using System;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Lorneno.Client.PersonalArchivalEngine.WinUI;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for ResReader.
	/// </summary>
	public class ResReader
	{
		#region Class Variable
		/// <summary>
		/// Both constructors either assign this or throw, so every lookup method uses it without a
		/// null check.
		/// </summary>
		private ResourceManager _objResourceMgr;

		private string _resourceRoot=string.Empty;
		private string _resourceFullPath = string.Empty;
		#endregion
	
		#region Constructor

		/// <summary>
		/// Specified resource base name specified will be loaded.
		/// </summary>
		/// <param name="strResourceBaseName">
		/// Consists of the root namespace of the application and the name of the resource without the extension.
		///</param>
		/// <param name="strResourcePath">
		/// Specified resource path to the resource.
		/// </param>
		/// <exception cref="ResourceInitializationException">
		/// When the resource path is null or empty.
		/// </exception>
		/// <returns>Specified resource will be loaded.</returns>
		public ResReader(string strResourceBaseName, string strResourcePath, string str)
		{    

			// Null and empty are both rejected for the path and the base name, so the manager is
			// never built from a blank name.
			if(strResourcePath==null || strResourcePath == string.Empty || 
				strResourceBaseName == null || strResourceBaseName == string.Empty)
			{
				throw new ResourceInitializationException("Specified resource could not be initialized.");  
			}

			try
			{
                _resourceRoot = strResourceBaseName;
				
				// Looks for a file named after the base name plus ".resources" inside
				// strResourcePath, and a null ResourceSet type selects the default reader. The
				// file is read on the first lookup, so a missing file shows up later as
				// MissingManifestResourceException rather than here.
				_objResourceMgr = 
					System.Resources.ResourceManager.CreateFileBasedResourceManager(
					strResourceBaseName, strResourcePath, null);
			}
			catch (ArgumentException ex)
			{
				// Only ArgumentException is converted. Callers see ResourceInitializationException
				// with the original kept as the inner exception.
				throw new ResourceInitializationException("Specified resource could not be initialized.",ex);
			}

		}


		/// <summary>
		/// Specfied assembly resource will be loaded.
		/// </summary>
		/// <param name="strResourceBaseName">
		/// Consists of the root namespace of the application and the name of the resource without the extension.
		///</param>
		/// <param name="objResourceAssembly">
		/// Assembly specifying the assembly?
		/// </param>
		/// <returns>
		/// Specified resource will be loaded.
		/// </returns>
		/// <exception cref="ResourceInitializationException">
		/// Arguments are null or empty.
		/// </exception>
		public ResReader (string strResourceBaseName, Assembly objResourceAssembly)
		{
			// objResourceAssembly must not be null, because its FullName is read below.
			if(strResourceBaseName == null || strResourceBaseName == string.Empty)
			{
				throw new ResourceInitializationException("Specified resource could not be initialized.");  
			}

			try
			{
				//check if assembly already loaded
				Assembly[] assemblyList = AppDomain.CurrentDomain.GetAssemblies();
				
				bool isExists=false;
				// Matching uses the full display name, which includes version, culture and public
				// key token. A different version of the same assembly therefore counts as not
				// loaded.
				foreach(Assembly assembly in assemblyList)
				{
					if(assembly.FullName == objResourceAssembly.FullName)
					{
						isExists = true;
						break;
					}
				}
				// When no loaded assembly matches, it is loaded into the current domain by that
				// full name. The load can fail with the exceptions caught below.
				if(!isExists)
				{
					//create
					_objResourceMgr  = 												 new ResourceManager(strResourceBaseName, AppDomain.CurrentDomain.Load(objResourceAssembly.FullName));
				}
				else
				{
					//create
					_objResourceMgr  = 
						new ResourceManager(strResourceBaseName, objResourceAssembly);
				}
			}
			catch (FileNotFoundException ex)
			{
				// Every load or creation failure is rethrown as ResourceInitializationException,
				// so callers handle one exception type.
				throw new ResourceInitializationException("Specified resource could not be initialized.",ex);
			}
			catch (BadImageFormatException ex)
			{
				throw new ResourceInitializationException("Specified resource could not be initialized.",ex);
			}
			catch (AppDomainUnloadedException ex)
			{
				throw new ResourceInitializationException("Specified resource could not be initialized.",ex);
			}
			catch (SecurityException ex)
			{
				throw new ResourceInitializationException("Specified resource could not be initialized.",ex);
			}
		}

		#endregion

		#region Public Method

		/// <summary>
		/// check if name exists in resource
		/// </summary>
		/// <param name="name">
		/// Name to retrieve resource.
		/// </param>
		/// <returns>
		/// true if exists else false
		/// </returns>
		/// <exception cref="ResourceNotFoundException">
		/// When the resource not found or not able to locate the manifest resource.
		/// </exception>
		public bool HasName(string name)
		{
			// An empty name is treated as an error, not as absent, so this throws instead of
			// returning false.
			if(name == null || name == string.Empty)
			{
				throw new ResourceNotFoundException("Specified resource could not be found.");
			}
			bool blnResult=false;
			try
			{
				// An unknown key makes GetObject return null and gives false. Only an unreadable
				// resource file throws.
				if(_objResourceMgr.GetObject(name)!=null)
				{
					blnResult=true;
				}
				else
				{
					blnResult=false;
				}
			}                
			catch (MissingManifestResourceException ex)
			{
				throw new ResourceNotFoundException("The specified resource could not be found.",ex);
			} 
			return blnResult;
		}

		/// <summary>
		/// Gets a String for a requested resource.
		/// </summary>
		/// <param name="name">
		/// The Name in the resource dictionary for the requested string.
		/// </param>
		/// <returns>
		/// The string for the associated requested resource.
		/// </returns>
		/// <exception cref="ResourceNotFoundException">
		/// When the resource not found or not able to locate the manifest resource.
		/// </exception>
		public string this[string strName]
		{        
			get
			{
				if (strName == null || strName == string.Empty)
				{  
					throw new ResourceNotFoundException ("The specified resource could not be found.");
				}
				string strFetchString = string.Empty;
				
				try
				{
					strFetchString = _objResourceMgr.GetString(strName);                
					// GetString returns null for an unknown key. Turning that into an exception
					// means this indexer never returns null.
					if (strFetchString == null)
					{
						throw new ResourceNotFoundException("The specified resource " + strName + " could not be found.");
					}
				}
				catch (InvalidOperationException ex)
				{
					// GetString throws this when the key exists but its value is not a string.
					throw new ResourceNotFoundException("The specified resource could not be found.",ex);
				}
				catch (MissingManifestResourceException ex)
				{
					throw new ResourceNotFoundException("The specified resource could not be found.",ex);
				} 
				return strFetchString;
			}
		}

		/// <summary>
		/// To get the string given the key
		/// </summary>
		/// <param name="strName">
		/// The key to retrieve resource string.
		/// </param>
		/// <returns>
		/// The resource string.
		/// <exception cref="System.InvalidOperation">
		/// If the resource manager cannot stream the manifest resource specifed. 
		/// </exception>
		/// </returns>
		/// <exception cref="ResourceNotFoundException">
		/// Specified resource is not found.
		/// </exception>
		public string GetText(string strName)
		{
			// Same checks and exceptions as the string indexer. Keep the two in step when either
			// changes.
			if (strName == null || strName == string.Empty)
			{  
				throw new ResourceNotFoundException ("Specified resource could not be found.");
			}
			string strFetchString = string.Empty;
			
			try
			{
				strFetchString = _objResourceMgr.GetString(strName);                
				if (strFetchString == null)
				{
					throw new ResourceNotFoundException("The specified resource " + strName + " could not be found.");
				}
			}
			catch (InvalidOperationException ex)
			{
				throw new ResourceNotFoundException("The specified resource could not be found.",ex);
			}
			catch (MissingManifestResourceException ex)
			{
				throw new ResourceNotFoundException("The specified resource could not be found.",ex);
			} 
			return strFetchString;
		}

		/// <summary>
		/// Gets a Image for a requested resourece
		/// </summary>
		/// <param name="imgName">
		/// The Name in the resource dictionary for the requested image.
		/// </param>
		/// <returns>
		/// The image for the associated resource.
		/// </returns>
		/// <exception cref="ResourceNotFoundException">
		/// Thrown when the resource manager unable to locate the manifest resource specified.
		/// </exception>
		/// <exception cref="ResourceTypeException">
		/// Resource is not an Image.
		/// </exception>
		public Image GetImage(string imgName)
		{
            Image temp = null;

			try
			{
				// The object is looked up twice, once to test for null and once to cast.
				if(_objResourceMgr.GetObject(imgName) != null)
				{
					temp = (Image)_objResourceMgr.GetObject(imgName);
				}
				else
				{
					throw new ResourceNotFoundException("The specified resource could " + imgName + " not be found.");
				}
			}
			catch (MissingManifestResourceException ex)
			{
				throw new ResourceNotFoundException("The specified resource could not be found.",ex);
			} 
			catch(InvalidCastException ex)
			{
				// A resource of another type ends here, so callers can tell a wrong type from a
				// missing key.
				throw new ResourceTypeException("The specified resource is not an Image.",ex);
			}

			return temp;
		}

		/// <summary>
		/// Gets a Icon for a requested resourece
		/// </summary>
		/// <param name="icoName">
		/// The Name in the resource dictionary for the requested Icon.
		/// </param>
		/// <returns>
		/// The Icon for the associated resource.
		/// </returns>
		/// <exception cref="ResourceNotFoundException">
		/// Thrown when the resource manager unable to locate the manifest resource specified.
		/// </exception>
		/// <exception cref="ResourceTypeException">
		/// Resource is not an Icon.
		/// </exception>
		public Icon GetIcon(string icoName)
		{
			Icon temp = null;

			try
			{
				// As in GetImage, the value is fetched twice, and a failed cast becomes
				// ResourceTypeException.
				if(_objResourceMgr.GetObject(icoName) != null)
				{
					temp = (Icon)_objResourceMgr.GetObject(icoName);
				}
				else
				{
					throw new ResourceNotFoundException("The specified resource " + icoName + " could not be found.");
				}
			}
			catch (MissingManifestResourceException ex)
			{
				throw new ResourceNotFoundException("The specified resource could not be found.",ex);
			} 
			catch(InvalidCastException ex)
			{
				throw new ResourceTypeException("The specified resource is not an Icon.",ex);
			}

			return temp;
		}

		/// <summary>
		/// Gets a String for a requested resource.
		/// </summary>
		/// <param name="name">
		/// The Name in the resource dictionary for the requested string.
		/// </param>
		/// <returns>
		/// The string for the associated requested resource.
		/// </returns>
		/// <exception cref="ResourceNotFoundException">
		/// Thrown when the resource manager unable to locate the manifest resource specified.
		/// </exception>
		public object GetObject(string strObject)
		{
			try
			{
				// Never returns null, because a missing key throws ResourceNotFoundException
				// instead.
				if (_objResourceMgr.GetObject(strObject) != null)
				{
					return  _objResourceMgr.GetObject(strObject);
				}
				else
				{
					throw new ResourceNotFoundException("The specified resource " + strObject + " could not be found.");
				}
			}
			catch (MissingManifestResourceException ex)
			{
				throw new ResourceNotFoundException("The specified resource could not be found.", ex);
			}
			catch (InvalidCastException ex)
			{
				throw new ResourceTypeException("The specified resource is not an Icon.",ex);
			}
		}


		#endregion

	}
}
