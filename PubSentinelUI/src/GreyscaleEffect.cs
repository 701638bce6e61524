/*
 * A WPF effect that renders its input through a greyscale pixel shader. The shader is loaded once
 * from a pack URI, frozen and shared by every instance, and the Input brush is bound to sampler
 * register 0.
 */
using System.Windows.Media.Effects;
using System.Windows;

namespace PubSentinelUI
{
    public class GreyscaleEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(GreyscaleEffect), 0);

        private static PixelShader _pixelShader = new PixelShader();

        static GreyscaleEffect()
        {
            _pixelShader.UriSource = Global.MakePackUri("Effects/ByteCode/Greyscale.ps");
            _pixelShader.Freeze();
        }

        public GreyscaleEffect()
        {
            this.PixelShader = _pixelShader;

            // Pushes the initial input into the shader when the effect is created.
            UpdateShaderValue(InputProperty);
        }

        public System.Windows.Media.Brush Input
        {
            get { return (System.Windows.Media.Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }
    }
}
