// Refraction: the texture being drawn (ps_s0, slot 0), sampled at its coordinate displaced by the
// distortion map bound at slot 1 (ps_s1), read at DisplacementScroll plus a fraction of the
// coordinate; times the vertex colour. Built by the GLSL effect stand-in (stubs/Pipeline).
//@param float2 DisplacementScroll
#version 130
#extension GL_ARB_shading_language_420pack : require
uniform vec4 ps_uniforms_vec4[1];
#define DisplacementScroll ps_uniforms_vec4[0].xy
uniform sampler2D ps_s0;
layout(binding = 1) uniform sampler2D ps_s1;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;
void main()
{
	vec2 displacement = texture2D(ps_s1, DisplacementScroll + vTexCoord0.xy / 3.0).xy;
	vec2 coord = vTexCoord0.xy + displacement * 0.2 - 0.1;
	gl_FragColor = texture2D(ps_s0, coord) * vFrontColor;
}
