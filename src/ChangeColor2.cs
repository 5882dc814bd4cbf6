/*
 * Fades this object's material toward selectionColor while gaze rests on it and toward white
 * otherwise. Each frame it also sets nomecarrega on the loading component of the scene object
 * named loadUm2 to 1 or 0, which drives that object's animation.
 */
using UnityEngine;
using Tobii.Gaming;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof(GazeAware))]
[RequireComponent(typeof(MeshRenderer))]
public class ChangeColor2 : MonoBehaviour
{
    private float _fadeSpeed = .01f;

    public GameObject loadUm2;

    public int nome;
    public Color selectionColor;

    private GazeAware _gazeAwareComponent;
    private MeshRenderer _meshRenderer;

    private Color _deselectionColor;
    private Color _lerpColor;

    private void Start()
    {
        _gazeAwareComponent = GetComponent<GazeAware>();
        _meshRenderer = GetComponent<MeshRenderer>();
        _lerpColor = _meshRenderer.material.color;

        
        _deselectionColor = Color.white;
    }

    private void Update()
    {
        if (_meshRenderer.material.color != _lerpColor)
        {
            // Moves 1% of the remaining gap each frame: a channel going from 1 to 0 reads 0.99
            // after one frame and about 0.37 after 100.
            _meshRenderer.material.color = Color.Lerp(_meshRenderer.material.color, _lerpColor, _fadeSpeed);
        }

        if (_gazeAwareComponent.HasGazeFocus)
        {
            GameObject.Find("loadUm2").GetComponent<loading>().nomecarrega = 1;
            SetLerpColor(selectionColor);
            nome = 1;
        }

        else
        {
            GameObject.Find("loadUm2").GetComponent<loading>().nomecarrega = 0;
            SetLerpColor(_deselectionColor);
            nome = 0;
        }
    }

    public void SetLerpColor(Color lerpColor)
    {
        _lerpColor = lerpColor;
    }
}
