/*
 * Wraps a compiled pixel shader as a WPF effect that blurs its input along a direction. The input
 * sampler and two numeric parameters are exposed as dependency properties. Angle and BlurAmount
 * are copied to shader constant registers 0 and 1 when they change, and Input is bound to sampler
 * register 0. A single frozen PixelShader, loaded from a pack URI built by Global.MakePackUri, is
 * shared by every instance.
 */
using System.Windows.Media.Effects;
using System.Windows;

namespace PubSentinelUI
{
    public class DirectionalBlurEffect : ShaderEffect
    {
        /// <summary>
        /// Sampler register 0 is the input slot the shader reads.
        /// </summary>
        public static readonly DependencyProperty InputProperty =
            RegisterPixelShaderSamplerProperty("Input", typeof(DirectionalBlurEffect), 0);

        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register("Angle", typeof(double), typeof(DirectionalBlurEffect),
                    new UIPropertyMetadata(0.0, PixelShaderConstantCallback(0)));

        public static readonly DependencyProperty BlurAmountProperty =
            DependencyProperty.Register("BlurAmount", typeof(double), typeof(DirectionalBlurEffect),
                    new UIPropertyMetadata(0.0, PixelShaderConstantCallback(1)));

        private static PixelShader _pixelShader = new PixelShader();

        static DirectionalBlurEffect()
        {
            _pixelShader.UriSource = Global.MakePackUri("Effects/ByteCode/DirectionalBlur.ps");
            // Freezing makes the shared shader read-only so every instance can reference the same
            // object.
            _pixelShader.Freeze();
        }

        public DirectionalBlurEffect()
        {
            this.PixelShader = _pixelShader;

            // Pushes the current values, including the 0.0 defaults, into the shader when it is
            // created, because the change callbacks fire only on later changes.
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(AngleProperty);
            UpdateShaderValue(BlurAmountProperty);
        }

        public System.Windows.Media.Brush Input
        {
            get { return (System.Windows.Media.Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        public double BlurAmount
        {
            get { return (double)GetValue(BlurAmountProperty); }
            set { SetValue(BlurAmountProperty, value); }
        }
    }
}
