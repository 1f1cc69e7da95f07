/*
 * The Resources path of each character's prefab, fbx/char/NAME/NAME.
 */

public class PrefabName {

		//キャラ0～23のプレファブ名　0は王子
		static string[] _name = {"ouji","tarou","hanako","kenta","yuki","sora","riku","momo","8sikao","mio","ren","nana","haru","aoi","kotarou","sakura","daichi","hikari","tsubasa","mame","pon","kiki","gorou","sion"};

		public static string PrefabName_Set(int n){
				return "fbx/char/" + _name [n] + "/" + _name [n];
		}

}
