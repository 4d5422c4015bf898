// Lets the files that use CallbackWaitEffect without importing its namespace reach it (see PLAN.md: global using alias).
global using CallbackWaitEffect = Assets.src.com.galdetra.effect.CallbackWaitEffect;
