Shader "button_colored" {
	Properties { _Color ("Color", Color) = (1,1,1,1) _MainTex ("Texture", 2D) = "white" {} }
	SubShader {
		Tags { "Queue" = "Transparent" }
		Blend SrcAlpha OneMinusSrcAlpha
		Pass { SetTexture [_MainTex] { constantColor [_Color] combine texture * constant } }
	}
}
