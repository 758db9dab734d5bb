/*
 * Builds a registration request to player/register/. It carries locale, mail, password, device id
 * and a hardware description read from SystemInfo, returns false from IsSendScreenId, and names
 * user;current_user as the response model.
 */
using UnityEngine;

class RegisterPacket : Packet
{
	internal RegisterPacket(string mail, string pass, string uid, string locale)
	{
		m_form.AddField("locale", locale);
		m_form.AddField("mail",mail);
		m_form.AddField("password",pass);
		m_form.AddField("device_ID",uid);
		// sc_id is always sent as the constant 10, written as a string.
		m_form.AddField("sc_id",10.ToString());
		// The fields from here on describe the device: model, graphics adapter, memory, processor
		// and operating system, each read from SystemInfo when the packet is built.
		m_form.AddField("deviceModel",SystemInfo.deviceModel);
		m_form.AddField("graphicsDeviceID",SystemInfo.graphicsDeviceID);
		m_form.AddField("graphicsDeviceName",SystemInfo.graphicsDeviceName);
		m_form.AddField("graphicsDeviceVendor",SystemInfo.graphicsDeviceVendor);
		m_form.AddField("graphicsDeviceVendorID",SystemInfo.graphicsDeviceVendorID);
		m_form.AddField("graphicsDeviceVersion",SystemInfo.graphicsDeviceVersion);
		m_form.AddField("graphicsMemorySize",SystemInfo.graphicsMemorySize);
		m_form.AddField("graphicsPixelFillrate",SystemInfo.graphicsPixelFillrate);
		m_form.AddField("graphicsShaderLevel",SystemInfo.graphicsShaderLevel);
		m_form.AddField("operatingSystem",SystemInfo.operatingSystem);
		m_form.AddField("processorCount",SystemInfo.processorCount);
		m_form.AddField("processorType",SystemInfo.processorType);
		// Each boolean capability is sent as the integer 1 or 0.
		m_form.AddField("supportsImageEffects", SystemInfo.supportsImageEffects ? 1 : 0);
		m_form.AddField("supportsRenderTextures", SystemInfo.supportsRenderTextures ? 1 : 0);
		m_form.AddField("supportsShadows", SystemInfo.supportsShadows ? 1 : 0);
		m_form.AddField("supportsVertexPrograms", SystemInfo.supportsVertexPrograms ? 1 : 0);
		m_form.AddField("systemMemorySize",SystemInfo.systemMemorySize.ToString());
		
	}
	
	protected override bool IsSendScreenId()
	{
		return false;
	}
	
	internal override string GetModelName()
	{
		return "user;current_user";
	}
	
	internal override string GetAddUrl() 
	{ 
		return "player/register/"; 
	}
}
