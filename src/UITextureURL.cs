using UnityEngine;

/// <summary>
/// Puts the texture of a WWW from URLContents on a UITexture once the WWW is done.
/// </summary>
public class UITextureURL : MonoBehaviour
{
	string					m_url;						// URL
	
	WWW						m_contents;					// 取得的内容
	
	UITexture				m_uiTexture;				// UITexture
	
	/// <summary>
	/// 默认材质
	/// </summary>
	UnityEngine.Material	m_defaultMaterial;			// 默认材质
	
	/// <summary>
	/// 是否已经更新
	/// </summary>
	bool					m_isUpdated;				// 已经更新
	
	/// <summary>
	/// 默认为没有贴图
	/// </summary>
	bool					m_isNoTexture = true;		// 没有贴图
	
	private void Awake()
	{
		m_uiTexture = this.gameObject.GetComponent<UITexture>();
	}
	
	public bool IsNoTexture()
	{
		return m_isNoTexture;
	}
	
	/// <summary>
	/// m_isUpdated is set true so Update stops polling until Bind starts a new request.
	/// </summary>
	public void Reset()
	{
		m_isUpdated = true;							// 已经更新
		if(m_contents != null){
			m_contents = null;
		}
		m_url = null;
	}
	
	public void Bind(string url)
	{
		Reset();									// 复位
		
		// URL
		m_url = url;
		
		// A null or empty URL leaves nothing to poll and is treated as already done.
		if(m_url != null && m_url.Length > 0){
			m_contents = URLContents.AddWWW(m_url);
			m_isUpdated = false;						// 没有更新
		}else{
			m_isUpdated = true;							// 已经更新
		}
	}
	
	void Update()
	{
		if(!m_isUpdated){
			
			// 检查WWW是否完成
			if(m_contents != null){
				// WWW完成
				if(m_contents.isDone == true){
					
					m_isUpdated = true;					// 已经更新
					m_isNoTexture = false;				// 需要显示纹理
					
					// 更新纹理
					if(m_uiTexture != null){
						// Shows the downloaded texture.
						m_uiTexture.mainTexture = m_contents.texture;
					}
					// WWW消失
					m_contents = null;
				}else{
					// 尚无纹理
					m_isNoTexture = true;
				}
			}else{
				m_isUpdated = true;					// 已经更新
				m_isNoTexture = true;				// 没有贴图
			}
		}
	}
}
