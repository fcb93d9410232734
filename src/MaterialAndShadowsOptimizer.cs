/*
 * Once at Start, applies one material-and-shadow preset to every listed mesh renderer, then
 * removes this component. The preset is chosen from the current quality level index.
 */
using UnityEngine;

public class MaterialAndShadowsOptimizer : MonoBehaviour {

	public MeshRenderer[] meshRenderer;
	public RendererQualityLevel fastest, fast, simple, good, beautiful, fantastic;

	void Start () {
		// Index 0 maps to fastest, and so on up to 5 for fantastic; any other index matches no
		// case, leaving the renderers unchanged.
		switch(QualitySettings.GetQualityLevel()){
			case 0:
				OptimizeFastest();
				break;
			case 1:
				OptimizeFast();
				break;
			case 2:
				OptimizeSimple();
				break;
			case 3:
				OptimizeGood();
				break;
			case 4:
				OptimizeBeautiful();
				break;
			case 5:
				OptimizeFantastic();
				break;
		}
		// Only this component is destroyed, not the GameObject, since the setup runs once.
		Destroy(this);
	}

	private void OptimizeFastest(){
		ConfigureMeshRenderers(fastest);
	}

	private void OptimizeFast(){
		ConfigureMeshRenderers(fast);
	}

	private void OptimizeSimple(){
		ConfigureMeshRenderers(simple);
	}

	private void OptimizeGood(){
		ConfigureMeshRenderers(good);
	}

	private void OptimizeBeautiful(){
		ConfigureMeshRenderers(beautiful);
	}

	private void OptimizeFantastic(){
		ConfigureMeshRenderers(fantastic);
	}

	private void ConfigureMeshRenderers(RendererQualityLevel _preset){
		foreach(MeshRenderer _meshRenderer in meshRenderer) {
			_meshRenderer.material = _preset.material;
			_meshRenderer.receiveShadows = _preset.recieveShadows;
			// The boolean maps only to On or Off, so TwoSided and ShadowsOnly are never set.
			if (_preset.castShadows){
				_meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
			}else{
				_meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			}
		}
	}
}
