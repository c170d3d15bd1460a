/*
 * Reads, writes, checks and deletes named values under the ShutDownEx key of HKEY_LOCAL_MACHINE,
 * showing a message box instead of throwing when a key reference is null. Single strings are
 * stored as String values and string arrays as MultiString values. GetRegistryEx first runs
 * CheckRegistry, which replaces a value stored as a plain string with an empty MultiString so the
 * later string[] cast can succeed. Each method opens the key itself and closes it before
 * returning.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace ShutDownExManager
{
	/// <summary>
	/// レジストリアクセス用クラス
	/// </summary>
	class WinRegistry
	{
		/// <summary>
		/// Path relative to HKEY_LOCAL_MACHINE; every method opens this same subkey.
		/// </summary>
		private const string rKeyName ="SOFTWARE\\ShutDownEx";//レジストリが含まれているキーの名前

		/// <summary>
		/// コンストラクタ WinRegistryクラスのインスタンスを初期化
		/// </summary>
		public WinRegistry()
		{
		}

		// レジストリにデータを書き込みます。
		public void SetRegistry(string rGetValueName,string Value)
		{
			// CreateSubKey opens the key or creates it, so a missing key is created here.
			try
			{
				// LocalMachineのSOFTWAREの下にあるサブキーを取得
				RegistryKey regKey = Registry.LocalMachine.CreateSubKey(rKeyName);
 
				// 指定したキーの値を設定
				regKey.SetValue(rGetValueName,Value,RegistryValueKind.String);
				regKey.Close();
			}
			catch(NullReferenceException)
			{
				MessageBox.Show("レジストリSOFTWARE\\ShutDownExがありません！");
			}
		}
		// レジストリにデータを書き込みます。
		public void SetRegistryEx(string rGetValueName, string[] Values)
		{
			try
			{
				// LocalMachineのSOFTWAREの下にあるサブキーを取得
				RegistryKey regKey = Registry.LocalMachine.CreateSubKey(rKeyName);
 
				// 指定したキーの値を設定
				regKey.SetValue(rGetValueName,Values,RegistryValueKind.MultiString);
				regKey.Close();
			}
			catch(NullReferenceException)
			{
				MessageBox.Show("レジストリSOFTWARE\\ShutDownExがありません！");
			}
		}

		// パスのデータを取得します。
		public string GetRegistry(string rGetValueName)
		{
			// GetValue yields null when the name is absent, so a missing value returns null
			// without a message.
			string Value = null;
			try
			{
				// LocalMachine の SOFTWARE の下にある サブキーを取得
				RegistryKey regKey = Registry.LocalMachine.CreateSubKey(rKeyName);
 
				// 指定した値を取得
				Value = (string)regKey.GetValue(rGetValueName);

				regKey.Close();

				return Value;
			}
			catch(NullReferenceException)
			{
				MessageBox.Show("レジストリSOFTWARE\\ShutDownExの" +rGetValueName+"がありません！");
				return null;
			}
		}

		//理由別実行プログラムのデータを取得します
		public string[] GetRegistryEx(string rGetValueName)
		{
			string[] Value = null;
			try
			{
				bool Check =false;
				// Without this step, a value stored as a plain string would make the string[] cast
				// throw InvalidCastException, which is not caught.
				Check = CheckRegistry(rGetValueName);
				if(false == Check)
				{
					return null;
				}
				//LocalMachineのSOFTWAREの下にあるサブキーを取得
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey(rKeyName);
 
				// OpenSubKey returns null when the key is missing, so regKey.GetValue raises the
				// NullReferenceException handled below.
				Value = (string[])regKey.GetValue(rGetValueName);

				regKey.Close();

				return Value;
			}
			catch(NullReferenceException)
			{
				MessageBox.Show("レジストリSOFTWARE\\ShutDownExの" +rGetValueName+"がありません！");
				return null;
			}
		}

		//理由別実行プログラムのデータをチェックします
		public bool CheckRegistry(string rGetValueName)
		{
			

			try
			{
				string RegisType;

				RegistryKey regKey = Registry.LocalMachine.OpenSubKey(rKeyName,true);
 
				// A missing value returns the boxed default int 2, whose type is System.Int32, so
				// the method skips the rewrite and returns true.
				object targetValue = regKey.GetValue(rGetValueName, 2);
				regKey.Close();

				Type type = targetValue.GetType();
				RegisType = type.ToString();
				// Example: a value holding "abc" is deleted and rewritten as an empty MultiString,
				// so its text is lost.
				if(RegisType == "System.String")
				{
					RegistryKey DeleteKey = Registry.LocalMachine.OpenSubKey(rKeyName,true);
					// The false argument stops DeleteValue from throwing if the value is already
					// gone.
					DeleteKey.DeleteValue(rGetValueName,false);
					DeleteKey.Close();

					//レジストリにデータを書き込みます。
					string[] Value = new string[0];
					// LocalMachineのSOFTWAREの下にあるサブキーを取得
					RegistryKey regKey2 = Registry.LocalMachine.CreateSubKey(rKeyName);
 
					// 指定したキーの値を設定
					regKey2.SetValue(rGetValueName,Value,RegistryValueKind.MultiString);
					regKey2.Close();


					return true;
				}

				return true;
			}
			catch(NullReferenceException)
			{
				MessageBox.Show("レジストリSOFTWARE\\ShutDownExの" +rGetValueName+"がありません！");
				return false;
			}
		}

		//理由別実行プログラムの負のデータを削除
		public bool DeleteRegistry(string rGetValueName)
		{
			try
			{
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey(rKeyName,true);
 
				// With no second argument, a missing value throws ArgumentException, which the
				// catch reports by returning false.
				regKey.DeleteValue(rGetValueName);

				regKey.Close();

				return true;
			}
			catch(Exception e) when (e is NullReferenceException || e is ArgumentException)
			{
				MessageBox.Show("レジストリSOFTWARE\\ShutDownExの" +rGetValueName+"がありません！");
				return false;
			}
		}
	}
}
